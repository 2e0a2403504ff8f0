/*
 * Contract for client user accounts. A missing user or a taken user name comes back as null or
 * false. Most methods take the calling administrator's id, which ClientUserService uses to stamp
 * CreatedBy on insert and to filter GetById.
 */
using Core.Model;
using MangerModel.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public interface IClientUserService
    {
        Task<ClientUserViewModel> Insert(ClientUserViewModel model, string mangerId);
        Task<ClientUserViewModel> Edit(ClientUserViewModel model, string mangerId);
        Task<SearchResponseViewModel> Search(ClientUserSearchModel model);
        Task<bool> UpdatePassword(UpdatePasswordViewModel model, string mangerId);
        Task<bool> DeactiveClientUser(string id, string mangerId);
        Task<ClientUserViewModel> GetById(string id, string mangerId);
        Task<bool> ChangePassword(ChangeClientUserLoginCreditional model, string mangerId);
    }
}
