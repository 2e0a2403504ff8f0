using Core;

namespace Model.TuningSection
{
    public class Town : BaseEntity
    {
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public int StateId { get; set; }
    }
}
