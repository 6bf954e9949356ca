/*
 * Read-only domain service that forwards each query unchanged to the injected repository. GetAll
 * hands back the repository's IQueryable, so callers can compose further filtering.
 */
using System.Linq;
using Calrevel.Repositories;

namespace Calrevel.Domain {
	public class DomainService<TId, T> : IDomainService<TId, T> where T : class, IIdentifiable<TId> {
		private readonly IReadOnlyRepository<TId, T> _repository;

		public DomainService(IReadOnlyRepository<TId, T> repository) {
			_repository = repository;
		}

		public virtual IQueryable<T> GetAll() {
			return _repository.GetAll();
		}

		public virtual T GetById(TId id) {
			return _repository.GetById(id);
		}
	}
}
