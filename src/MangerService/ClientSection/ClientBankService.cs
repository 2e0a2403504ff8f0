/*
 * Client bank records, handled entirely by the generic CRUD of BaseBusinessService with no extra
 * rules.
 */
using Core;
using MangerModel.ClientSection;
using Model.ClientSection;

namespace MangerService.ClientSection
{
    public class ClientBankService : BaseBusinessService<ClientBank, ClientBankViewModel>, IClientBankService
    {
        public ClientBankService(MangerDbContext context) : base(context)
        {
        }
    }
}
