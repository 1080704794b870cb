// Stand-in for the Unity modules that the game's scripts name: UI (Text), Analytics (CustomEvent,
// which prints the event instead of sending it), Purchasing (the Product that a store hands over; no
// store here, so the billing side answers nothing and only a test's own call makes a Product) and
// SceneManagement, which Timer names without calling.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Debug.Log("[Analytics] " + customEventName + ": " + string.Join(", ", eventData.Select(e => e.Key + " = " + e.Value)));
		}
	}
}

namespace UnityEngine.Purchasing {
	public class ProductDefinition {
		public string id { get; }

		internal ProductDefinition(string id) {
			this.id = id;
		}
	}

	public class Product {
		public ProductDefinition definition { get; }

		public Product(string id) {
			definition = new ProductDefinition(id);
		}
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// Holds the namespace that Timer names; the scripts load scenes through Application.LoadLevel.
	/// </summary>
	public static class SceneManager {
	}
}
