/*
 * Client branch records: generic CRUD from BaseBusinessService plus soft deactivation and
 * per-client listings. Deactivate flags a branch instead of removing it, so GetByClientId still
 * returns deactivated branches while GetAllSimple leaves them out.
 */
using Core;
using Mapster;
using MangerModel.ClientSection;
using MangerModel.LookupSection;
using Microsoft.EntityFrameworkCore;
using Model.ClientSection;

namespace MangerService.ClientSection
{
    public class ClientBranchService : BaseBusinessService<ClientBranch, ClientBranchViewModel>, IClientBranchService
    {
        public ClientBranchService(MangerDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns false when no branch has this id; calling it again on a deactivated branch
        /// resets DeletedDate to now.
        /// </summary>
        public async Task<bool> Deactivate(int id, string mangerId)
        {
            var branch = await _context.ClientBranches.FindAsync(id);
            if (branch == null)
                return false;
            branch.IsDeleted = true;
            branch.DeletedDate = DateTime.UtcNow;
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<List<ClientBranchViewModel>> GetByClientId(int clientId)
        {
            return await _context.ClientBranches.Where(b => b.ClientId == clientId).ProjectToType<ClientBranchViewModel>().ToListAsync();
        }

        public async Task<List<LookupViewModel>> GetAllSimple(int clientId)
        {
            return await _context.ClientBranches.Where(b => b.ClientId == clientId && !b.IsDeleted).ProjectToType<LookupViewModel>().ToListAsync();
        }
    }
}
