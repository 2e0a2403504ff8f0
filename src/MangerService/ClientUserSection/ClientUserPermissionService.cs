/*
 * Reads and replaces the permission ids granted to a client user. Reading is limited to client
 * users created by the calling administrator and returns null otherwise; Save checks only that the
 * user exists, deletes every stored permission row for that user directly in the database, then
 * inserts one row per given id.
 */
using Core;
using MangerModel.ClientUserSection;
using Microsoft.EntityFrameworkCore;
using Model.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public class ClientUserPermissionService : IClientUserPermissionService
    {
        private readonly MangerDbContext _context;

        public ClientUserPermissionService(MangerDbContext context)
        {
            _context = context;
        }

        public async Task<ClientUserPermissionSaveViewModel> GetClientUserPermission(string clientUserId, string mangerId)
        {
            if (!await _context.ClientUsers.AnyAsync(u => u.Id == clientUserId && u.CreatedBy == mangerId))
                return null;
            var permissionIds = await _context.ClientUserPermissions.Where(p => p.ClientUserId == clientUserId).Select(p => p.PermissionId).ToListAsync();
            return new ClientUserPermissionSaveViewModel { ClientUserId = clientUserId, PermissionIds = permissionIds };
        }

        public async Task<int> Save(ClientUserPermissionSaveViewModel model, string mangerId)
        {
            if (!await _context.ClientUsers.AnyAsync(u => u.Id == model.ClientUserId))
                return -1;
            await _context.ClientUserPermissions.Where(p => p.ClientUserId == model.ClientUserId).ExecuteDeleteAsync();
            _context.ClientUserPermissions.AddRange(model.PermissionIds.Select(id => new ClientUserPermission { ClientUserId = model.ClientUserId, PermissionId = id }));
            return await _context.SaveChangesAsync();
        }
    }
}
