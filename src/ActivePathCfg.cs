/*
 * Parses the XML text asset config/active_path into dic, one ActivePathData per /Paths/p node
 * keyed by its id. GameCfg.init builds it together with ActiveCfg.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class ActivePathCfg {

	public Dictionary<int,ActivePathData> dic = new Dictionary<int,ActivePathData>();
	
	public ActivePathCfg ()
	{
		TextAsset tsAp = (TextAsset)Resources.Load ("config/active_path");

		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (tsAp.text);
		XmlNodeList nodeList = doc.SelectNodes ("/Paths/p");
		foreach(XmlNode node in nodeList){
			ActivePathData data = new ActivePathData();
			data.id = int.Parse(node["id"].InnerText);
			string type = node["type"].InnerText;
			data.speed = int.Parse(node["speed"].InnerText);
			// point holds integers joined by underscores, so "3_7_12" yields {3, 7, 12}; any
			// non-numeric part makes int.Parse throw.
			data.pointList = System.Array.ConvertAll<string,int>(node["point"].InnerText.Split('_'),int.Parse);
			dic.Add(data.id,data);
		}
	}

	public class ActivePathData{
		public int id;
		public string type = string.Empty;
		public int[] pointList;
		public int speed = 1;
	}



}
