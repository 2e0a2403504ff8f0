/*
 * Contract to read a client user's permission ids, limited to its creating administrator, and to
 * replace them.
 */
using MangerModel.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public interface IClientUserPermissionService
    {
        Task<ClientUserPermissionSaveViewModel> GetClientUserPermission(string clientUserId, string mangerId);
        Task<int> Save(ClientUserPermissionSaveViewModel model, string mangerId);
    }
}
