/*
 * Town lookup row, linked to its state by StateId.
 */
namespace MangerModel.TuningSection
{
    public class TownViewModel
    {
        public int Id { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public int StateId { get; set; }
    }
}
