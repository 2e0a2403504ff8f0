/*
 * Client bank service contract, the generic CRUD with nothing added.
 */
using Core;
using MangerModel.ClientSection;
using Model.ClientSection;

namespace MangerService.ClientSection
{
    public interface IClientBankService : IBaseBusinessService<ClientBank, ClientBankViewModel>
    {
    }
}
