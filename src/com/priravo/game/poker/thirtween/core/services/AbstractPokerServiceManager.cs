using System.Collections.Generic;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.thirtween.core.services
{
	/// <summary>
	/// Hint services keyed by the type they find.
	/// </summary>
	public abstract class AbstractPokerServiceManager
	{
		private Dictionary<int, IPokerService> services = new Dictionary<int, IPokerService>();

		protected bool regService(IPokerService service)
		{
			services[service.getPokerServiceType()] = service;
			return true;
		}

		public void setPokerList(short[] pokers)
		{
			foreach (IPokerService service in services.Values)
			{
				service.setPokerList(pokers);
			}
		}

		/// <summary>
		/// The next candidate of the type, or null when no service finds that type.
		/// </summary>
		public PokerType findNext(int type, AbstractPokerTypeChecker checker)
		{
			IPokerService service;
			return services.TryGetValue(type, out service) ? service.findNext(checker) : null;
		}
	}
}
