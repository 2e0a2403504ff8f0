/*
 * State lookup row, linked to its country by CountryId.
 */
namespace MangerModel.TuningSection
{
    public class StateViewModel
    {
        public int Id { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public int CountryId { get; set; }
    }
}
