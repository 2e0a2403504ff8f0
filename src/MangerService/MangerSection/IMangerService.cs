/*
 * Contract for managing administrator accounts, which use string ids, and for looking up or
 * discarding the refresh tokens that AuthenticateService stores at login. Account changes take the
 * calling administrator's id alongside the data.
 */
using Core.Model;
using MangerModel.MangerSection;
using Model.MangerSection;

namespace MangerService.MangerSection
{
    public interface IMangerService
    {
        Task<SearchResponseViewModel> Search(MangerSearchModel model, string mangerId);
        Task<MangerViewModel> GetById(string id);
        Task<MangerViewModel> Insert(MangerViewModel model, string mangerId);
        Task<MangerViewModel> Edit(MangerViewModel model, string mangerId);
        Task<bool> Delete(string id, string mangerId);
        Task<bool> ChangePassword(ChangeMangerLoginCreditional model, string mangerId);
        Task<RefreshToken> GetRefreshToken(string token);
        Task RemoveRefreshToken(string token);
    }
}
