using Core;
using Core.Extension;
using Core.Model;
using Mapster;
using MangerModel.MangerSection;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Model.MangerSection;

namespace MangerService.MangerSection
{
    /// <summary>
    /// Manages manager accounts, their passwords and the refresh tokens issued at login.
    /// </summary>
    public class MangerService : IMangerService
    {
        private readonly MangerDbContext _context;
        private readonly PasswordHasher<Manger> _passwordHasher = new();

        public MangerService(MangerDbContext context)
        {
            _context = context;
        }

        public async Task<SearchResponseViewModel> Search(MangerSearchModel model, string mangerId)
        {
            // One filter term matches either Name or UserName; an empty term returns all.
            return await _context.Mangers.Where(m => string.IsNullOrEmpty(model.Name) || m.Name.Contains(model.Name) || m.UserName.Contains(model.Name)).ProjectToType<MangerViewModel>().ToSearchResponse(model);
        }

        public async Task<MangerViewModel> GetById(string id)
        {
            return (await _context.Mangers.FindAsync(id))?.Adapt<MangerViewModel>();
        }

        public async Task<MangerViewModel> Insert(MangerViewModel model, string mangerId)
        {
            // A UserName that is already taken gives null.
            if (await _context.Mangers.AnyAsync(m => m.UserName == model.UserName))
                return null;
            var manger = model.Adapt<Manger>();
            // Ids are GUID strings set here; the token claim carries this value.
            manger.Id = Guid.NewGuid().ToString();
            manger.PasswordHash = _passwordHasher.HashPassword(manger, model.Password);
            _context.Mangers.Add(manger);
            await _context.SaveChangesAsync();
            return manger.Adapt<MangerViewModel>();
        }

        public async Task<MangerViewModel> Edit(MangerViewModel model, string mangerId)
        {
            var manger = await _context.Mangers.FindAsync(model.Id);
            if (manger == null)
                return null;
            // Copies only Name and UserName, so the password hash and Id stay unchanged.
            manger.Name = model.Name;
            manger.UserName = model.UserName;
            await _context.SaveChangesAsync();
            return manger.Adapt<MangerViewModel>();
        }

        public async Task<bool> Delete(string id, string mangerId)
        {
            var manger = await _context.Mangers.FindAsync(id);
            if (manger == null)
                return false;
            // Refresh tokens stay stored with their Manger set to null, as configured in
            // MangerDbContext.
            _context.Mangers.Remove(manger);
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<bool> ChangePassword(ChangeMangerLoginCreditional model, string mangerId)
        {
            // Looks up the manager by the mangerId passed in, since the model carries no Id.
            var manger = await _context.Mangers.FindAsync(mangerId);
            // Only Failed is rejected, so SuccessRehashNeeded counts as a match.
            if (manger == null || _passwordHasher.VerifyHashedPassword(manger, manger.PasswordHash, model.OldPassword) == PasswordVerificationResult.Failed)
                return false;
            manger.PasswordHash = _passwordHasher.HashPassword(manger, model.NewPassword);
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<RefreshToken> GetRefreshToken(string token)
        {
            // Loads Manger with the token. Manger is null after that manager has been deleted.
            return await _context.RefreshTokens.Include(r => r.Manger).FirstOrDefaultAsync(r => r.Token == token);
        }

        public async Task RemoveRefreshToken(string token)
        {
            // Deletes at once without SaveChangesAsync; an unknown token deletes nothing.
            await _context.RefreshTokens.Where(r => r.Token == token).ExecuteDeleteAsync();
        }
    }
}
