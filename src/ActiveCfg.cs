/*
 * Parses the XML text asset config/active_data into dic, one ActiveData per /active/a node keyed
 * by its id. GameCfg.init builds it, and GLogicInit reads each entry's size.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ActiveCfg {
	
	public Dictionary<int,ActiveData> dic = new Dictionary<int, ActiveData> ();

	public ActiveCfg(){
		TextAsset tsAc = (TextAsset)Resources.Load ("config/active_data");
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (tsAc.text);
		XmlNodeList nodeList = doc.SelectNodes ("/active/a");
		foreach(XmlNode node in nodeList){
			ActiveData data = new ActiveData();
			data.id = int.Parse(node["id"].InnerText);
			data.size = int.Parse(node["size"].InnerText);
			data.lockAble = int.Parse(node["lock"].InnerText)>0?true:false;
			data.effect = int.Parse(node["effect"].InnerText);
			// odds is stored in ten-thousandths, so 2500 becomes 0.25.
			data.odds = int.Parse(node["odds"].InnerText)/10000f;
			// Dictionary.Add throws on a repeated key, so each id may appear only once in the
			// file.
			dic.Add(data.id,data);
		}

	}



	public class ActiveData{
		public int id;
		public int size = 10;
		public bool lockAble;
		public int effect;
		public float odds = 1;

	}
}
