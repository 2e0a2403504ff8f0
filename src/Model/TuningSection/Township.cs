using Core;

namespace Model.TuningSection
{
    public class Township : BaseEntity
    {
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public int TownId { get; set; }
    }
}
