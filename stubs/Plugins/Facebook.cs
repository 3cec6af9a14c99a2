// Stand-in for the Facebook SDK (namespace FB): a stand-in whose only call, a feed post, is logged.
using UnityEngine;

namespace FB {
	public interface IFacebook {
		void Feed (string link, string linkName);
	}

	// A loader hands its platform's IFacebook on to `facebook` when it wakes.
	public abstract class CompiledFacebookLoader : MonoBehaviour {
		public static IFacebook facebook;

		protected abstract IFacebook fb { get; }

		void Awake () {
			facebook = fb;
		}
	}

	public enum IfNotExist { AddNew }

	// Gets or adds components on one object kept across scenes.
	public static class FBComponentFactory {
		static GameObject kept;

		public static T GetComponent<T> (IfNotExist ifNotExist) where T : MonoBehaviour, new() {
			if (kept == null) {
				kept = new GameObject("FacebookSDK");
				Object.DontDestroyOnLoad(kept);
			}
			T c = kept.GetComponent<T>();
			if (c == null) c = kept.AddComponent<T>();
			return c;
		}
	}

	public class IOSFacebook : MonoBehaviour, IFacebook {
		public void Feed (string link, string linkName) {
			Debug.Log("social: feed post \"" + linkName + "\" " + link);
		}
	}
}
