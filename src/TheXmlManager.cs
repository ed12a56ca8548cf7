/*
 * Reads or writes one field across every record of an XML file whose root children are records.
 * Also copies bundled XML assets into the persistent data folder, once per asset name.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using System.Collections.Generic;

public class TheXmlManager : MonoBehaviour
{

	/// <summary>
	/// Each root child is one record and _childNode picks its field; values are appended, never
	/// cleared.
	/// </summary>
	public static void F_LoadDataXml(string path,List<string> _list,int _childNode)
	{
		Debug.Log("PATH: "+path);
		XmlDocument doc = new XmlDocument ();
		// With no resolver, external resources referenced by the file are not fetched while it
		// loads.
		doc.XmlResolver = null;
		doc.Load (path);
		XmlElement data = doc.DocumentElement;
		
		for(int i=0;i<=data.ChildNodes.Count-1;i++)
		{
			_list.Add(data.ChildNodes[i].ChildNodes[_childNode].InnerText);
		}
	}
	
	public static void F_SaveDataXml(string path,List<string> _list,int _childNode)
	{
		XmlDocument doc = new XmlDocument ();
		doc.XmlResolver = null;
		
		doc.Load(path);
		Debug.Log("SAVE XML DOWN!");
		XmlElement data = doc.DocumentElement;
		
		// Only the first _list.Count records are rewritten, so the file must already hold at least
		// that many; later records keep their old text.
		for(int i=0;i<=_list.Count-1;i++)
		{
			data.ChildNodes[i].ChildNodes[_childNode].InnerText=_list[i];
		}
		
		doc.Save(path); 
	}
	
	
	
	public static void F_WriteFileToCard(TextAsset _data)
	{
		

		// An existing file is left untouched, so each asset is copied only the first time.
		if(!File.Exists(Application.persistentDataPath+"/"+_data.name+".xml"))
		{
			File.WriteAllText(Application.persistentDataPath+"/"+_data.name+".xml",_data.text);
		}
		
	}
	
}
