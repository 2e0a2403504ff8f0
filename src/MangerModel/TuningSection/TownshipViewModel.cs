/*
 * Township lookup row, linked to its town by TownId.
 */
namespace MangerModel.TuningSection
{
    public class TownshipViewModel
    {
        public int Id { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public int TownId { get; set; }
    }
}
