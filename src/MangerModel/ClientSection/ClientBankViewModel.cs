/*
 * Bank record of a client, mapped by Mapster to and from ClientBank.
 */
namespace MangerModel.ClientSection
{
    public class ClientBankViewModel
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public string NameAr { get; set; }
        public string NameEn { get; set; }
    }
}
