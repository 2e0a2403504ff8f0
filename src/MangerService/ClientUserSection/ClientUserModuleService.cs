/*
 * Reads and replaces the set of module ids granted to a client user within one client. Save
 * deletes the existing rows for that client and user directly in the database, then inserts one
 * row per given id, so the list sent is the full new set.
 */
using Core;
using MangerModel.ClientUserSection;
using Microsoft.EntityFrameworkCore;
using Model.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public class ClientUserModuleService : IClientUserModuleService
    {
        private readonly MangerDbContext _context;

        public ClientUserModuleService(MangerDbContext context)
        {
            _context = context;
        }

        public async Task<ClientUserModuleViewModel> GetClientUserModule(int clientId, string clientUserId)
        {
            var moduleIds = await _context.ClientUserModules.Where(m => m.ClientId == clientId && m.ClientUserId == clientUserId).Select(m => m.ModuleId).ToListAsync();
            return new ClientUserModuleViewModel { ClientId = clientId, ClientUserId = clientUserId, ModuleIds = moduleIds };
        }

        public async Task<int> Save(ClientUserModuleViewModel model, string mangerId)
        {
            if (!await _context.ClientUsers.AnyAsync(u => u.Id == model.ClientUserId))
                return -1;
            await _context.ClientUserModules.Where(m => m.ClientId == model.ClientId && m.ClientUserId == model.ClientUserId).ExecuteDeleteAsync();
            _context.ClientUserModules.AddRange(model.ModuleIds.Select(id => new ClientUserModule { ClientId = model.ClientId, ClientUserId = model.ClientUserId, ModuleId = id }));
            return await _context.SaveChangesAsync();
        }
    }
}
