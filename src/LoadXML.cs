using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Page names and the reading of Resources/actions.xml into the actions each page runs.
/// </summary>
public class LoadXML {
	public static string INGAME_page = "ingame";
	public static string LEVELCOMPLETE_page = "levelcomplete";
	public static string LEVELFAIL_page = "levelfail";

	/// <summary>
	/// One action of a page; with no levels listed it runs on every level.
	/// </summary>
	public class PageAction {
		public string name;
		public List<int> levels = new List<int>();

		public bool runsOn(int level) {
			return levels.Count == 0 || levels.Contains(level);
		}
	}

	public static Dictionary<string, List<PageAction>> readActions() {
		Dictionary<string, List<PageAction>> pages = new Dictionary<string, List<PageAction>>();
		TextAsset file = Resources.Load("actions") as TextAsset;
		if (file == null) {
			Debug.Log("actions file not found: no page actions");
			return pages;
		}
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(file.text);
		foreach (XmlElement page in doc.DocumentElement.GetElementsByTagName("page")) {
			List<PageAction> actions = new List<PageAction>();
			foreach (XmlElement a in page.GetElementsByTagName("action")) {
				PageAction action = new PageAction();
				action.name = a.GetAttribute("name");
				foreach (string level in a.GetAttribute("levels").Split(','))
					if (level.Trim() != "") action.levels.Add(int.Parse(level));
				actions.Add(action);
			}
			pages[page.GetAttribute("name")] = actions;
		}
		return pages;
	}
}
