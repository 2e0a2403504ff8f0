/*
 * Manages client user accounts: creation with a unique user name and hashed password, edits, paged
 * search, password reset and change, deactivation and lookup. Passwords go through ASP.NET Core
 * Identity's PasswordHasher and only the hash is stored. GetById returns a user only when
 * CreatedBy matches the calling administrator; the other methods find a user by Id alone.
 */
using Core;
using Core.Extension;
using Core.Model;
using Mapster;
using MangerModel.ClientUserSection;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Model.ClientUserSection;

namespace MangerService.ClientUserSection
{
    public class ClientUserService : IClientUserService
    {
        private readonly MangerDbContext _context;
        /// <summary>
        /// Shared by Insert, UpdatePassword and ChangePassword, so hashes are created and verified
        /// the same way.
        /// </summary>
        private readonly PasswordHasher<ClientUser> _passwordHasher = new();

        public ClientUserService(MangerDbContext context)
        {
            _context = context;
        }

        public async Task<ClientUserViewModel> Insert(ClientUserViewModel model, string mangerId)
        {
            // Returns null when the user name is already taken by any client user, whatever its
            // client.
            if (await _context.ClientUsers.AnyAsync(u => u.UserName == model.UserName))
                return null;
            var clientUser = model.Adapt<ClientUser>();
            // Id is a new Guid string set here, so any Id sent in the model is replaced.
            clientUser.Id = Guid.NewGuid().ToString();
            clientUser.CreatedBy = mangerId;
            clientUser.PasswordHash = _passwordHasher.HashPassword(clientUser, model.Password);
            _context.ClientUsers.Add(clientUser);
            await _context.SaveChangesAsync();
            return clientUser.Adapt<ClientUserViewModel>();
        }

        public async Task<ClientUserViewModel> Edit(ClientUserViewModel model, string mangerId)
        {
            var clientUser = await _context.ClientUsers.FindAsync(model.Id);
            if (clientUser == null)
                return null;
            // Copies every matching field from the model, including ClientId, UserName and
            // IsActive; the password hash is untouched because the model has no PasswordHash.
            model.Adapt(clientUser);
            await _context.SaveChangesAsync();
            return clientUser.Adapt<ClientUserViewModel>();
        }

        public async Task<SearchResponseViewModel> Search(ClientUserSearchModel model)
        {
            // Each filter applies only when given: a null ClientId and an empty Name match all
            // users, and Name matches by substring.
            return await _context.ClientUsers.Where(u => (model.ClientId == null || u.ClientId == model.ClientId) && (string.IsNullOrEmpty(model.Name) || u.Name.Contains(model.Name))).ProjectToType<ClientUserViewModel>().ToSearchResponse(model);
        }

        public async Task<bool> UpdatePassword(UpdatePasswordViewModel model, string mangerId)
        {
            var clientUser = await _context.ClientUsers.FindAsync(model.Id);
            if (clientUser == null)
                return false;
            clientUser.PasswordHash = _passwordHasher.HashPassword(clientUser, model.NewPassword);
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<bool> DeactiveClientUser(string id, string mangerId)
        {
            var clientUser = await _context.ClientUsers.FindAsync(id);
            if (clientUser == null)
                return false;
            clientUser.IsActive = false;
            await _context.SaveChangesAsync();
            return true;
        }

        public async Task<ClientUserViewModel> GetById(string id, string mangerId)
        {
            return (await _context.ClientUsers.FirstOrDefaultAsync(u => u.Id == id && u.CreatedBy == mangerId))?.Adapt<ClientUserViewModel>();
        }

        public async Task<bool> ChangePassword(ChangeClientUserLoginCreditional model, string mangerId)
        {
            var clientUser = await _context.ClientUsers.FindAsync(model.Id);
            // Returns false both for an unknown id and a wrong old password; on success the new
            // hash is written through UpdatePassword.
            if (clientUser == null || _passwordHasher.VerifyHashedPassword(clientUser, clientUser.PasswordHash, model.OldPassword) == PasswordVerificationResult.Failed)
                return false;
            return await UpdatePassword(new UpdatePasswordViewModel { Id = model.Id, NewPassword = model.NewPassword }, mangerId);
        }
    }
}
