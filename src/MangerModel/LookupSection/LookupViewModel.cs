/*
 * Id and the two name fields, used for short selection lists.
 */
namespace MangerModel.LookupSection
{
    public class LookupViewModel
    {
        public int Id { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
    }
}
