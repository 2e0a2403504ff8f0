/*
 * Generic CRUD over one entity set, mapping between entity and view model with Mapster and saving
 * through the shared MangerDbContext. Insert goes through InsertList, so both stamp CreatedBy and
 * CreatedDate, while Edit stamps UpdatedBy and UpdatedDate. Lookups by id use FindAsync, so a
 * missing row yields default or false rather than an exception.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;

namespace Core
{
    public class BaseBusinessService<TEntity, TViewModel> : IBaseBusinessService<TEntity, TViewModel> where TEntity : BaseEntity
    {
        protected readonly MangerDbContext _context;

        public BaseBusinessService(MangerDbContext context)
        {
            _context = context;
        }

        public async Task<TViewModel> Insert(TViewModel model, string mangerId)
        {
            return (await InsertList(new List<TViewModel> { model }, mangerId))[0];
        }

        public async Task<List<TViewModel>> InsertList(List<TViewModel> list, string mangerId)
        {
            var entities = list.Adapt<List<TEntity>>();
            foreach (var entity in entities)
            {
                entity.CreatedBy = mangerId;
                entity.CreatedDate = DateTime.UtcNow;
            }
            _context.AddRange(entities);
            await _context.SaveChangesAsync();
            // Mapped back after SaveChangesAsync so the returned view models carry the
            // database-generated Id values.
            return entities.Adapt<List<TViewModel>>();
        }

        public async Task<TViewModel> Edit(TViewModel model, string mangerId)
        {
            // The view model is mapped to a temporary entity only to read its Id.
            var entity = await _context.Set<TEntity>().FindAsync(model.Adapt<TEntity>().Id);
            if (entity == null)
                return default;
            // Copies the model onto the tracked entity; change tracking then makes
            // SaveChangesAsync write the changed columns.
            model.Adapt(entity);
            entity.UpdatedBy = mangerId;
            entity.UpdatedDate = DateTime.UtcNow;
            await _context.SaveChangesAsync();
            return entity.Adapt<TViewModel>();
        }

        public async Task<TViewModel> GetById(int id)
        {
            var entity = await _context.Set<TEntity>().FindAsync(id);
            return entity == null ? default : entity.Adapt<TViewModel>();
        }

        public async Task<List<TViewModel>> GetAll()
        {
            return await _context.Set<TEntity>().ProjectToType<TViewModel>().ToListAsync();
        }

        public async Task<bool> Delete(int id)
        {
            var entity = await _context.Set<TEntity>().FindAsync(id);
            if (entity == null)
                return false;
            _context.Remove(entity);
            await _context.SaveChangesAsync();
            return true;
        }

        public int NextCode<T>(int clientId) where T : class
        {
            // Highest Code among this client's rows plus one; the nullable cast makes Max return
            // null when there are no rows, so the first code is 1. Example: codes 3 and 7 give 8.
            // T must map properties named ClientId and Code.
            return (_context.Set<T>().Where(e => EF.Property<int>(e, "ClientId") == clientId).Max(e => (int?)EF.Property<int>(e, "Code")) ?? 0) + 1;
        }
    }
}
