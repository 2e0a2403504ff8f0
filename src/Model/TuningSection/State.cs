using Core;

namespace Model.TuningSection
{
    public class State : BaseEntity
    {
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public int CountryId { get; set; }
    }
}
