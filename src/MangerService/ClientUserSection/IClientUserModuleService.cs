/*
 * Contract to read and fully replace a client user's module ids; Save returns -1 for an unknown
 * user.
 */
using MangerModel.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public interface IClientUserModuleService
    {
        Task<ClientUserModuleViewModel> GetClientUserModule(int clientId, string clientUserId);
        Task<int> Save(ClientUserModuleViewModel model, string mangerId);
    }
}
