/*
 * ReadXML clears three parallel lists and then streams the XML text. A dialog element whose id and
 * lang both match switches collection on, and any other dialog element is skipped whole. Each text
 * element read while collection is on adds its name, its eventID and its inner text at the same
 * index; a missing eventID reads as 0 through Convert.ToInt32. The lists are handed out by
 * reference, and DialogBox empties them from the front.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class XMLReader {

	private List<string> dialogText = new List<string>(); //List of the dialogText for one conversation
	private List<string> namesText = new List<string>(); //List of all names for the dialogs
	private List<int> eventID = new List<int>();
			
	//Reads and fills the lists wit the data from the XML
	public void ReadXML(TextAsset xmlFile, string dialogID, string language)
	{
		//Reset the Lists for new dialogs
		dialogText.Clear(); 
		namesText.Clear();
		// Clearing all three keeps them parallel when ReadXML is called again for another dialog.
		eventID.Clear();
		
		//Variable which prevents it to read the whole XML file and take all text
		//We read the lines and they say if we reached our dialog, then the bool is true
		//Its important, because the XML tool generates right before a dialog
		//the title for the character later...
		bool readLines = false;
		
		//Read the xml file into a string. As we use a TextAsset (Unity internal file)
		//we need to create a new StringReader and set its text to our xml files text
		TextReader tr = new StringReader(xmlFile.text);
		XmlTextReader xmlReader = new XmlTextReader(tr);
		// With no resolver, external entities and DTD references in the file are not fetched.
		xmlReader.XmlResolver = null;
		// This first Read consumes the document's first node, so that node is never tested as a
		// dialog element.
		xmlReader.Read();
				
		//Set when a Skip already stands on the next node, which is then tested without reading on
		bool skipped = false;
		
		//Do as long as we have nodes
		while (skipped || xmlReader.Read())
		{	
			skipped = false;
			//Find the node with the element dialog
			if (xmlReader.IsStartElement("dialog")) 
			{
				//If attribute id is the one we search allow to read their lines
				if (xmlReader.GetAttribute("id") == dialogID && xmlReader.GetAttribute("lang") == language) 
				{
					// readLines stays true until the next dialog start element is met.
					readLines = true;	
				}
				//Else skip the Element and loop on
				else 
				{
					// Skip jumps past the whole non-matching element, including its text children.
					xmlReader.Skip();
					readLines = false;
					skipped = !xmlReader.EOF;
				}
			}
			
			//Check if we can read the lines of the Element text
			if (readLines) 
			{
				//Find the node with the element text
				if (xmlReader.IsStartElement("text")) 
				{
				
				//Name of the actual speaker
				namesText.Add(xmlReader.GetAttribute("name"));
				//EventID
				eventID.Add(Convert.ToInt32(xmlReader.GetAttribute("eventID")));
				//Get the text and put them to the DialogText List
				dialogText.Add(xmlReader.ReadString());
				
				}
			}
			
		}
				
	}
	
	//Property for the Name List
	public List<string> NamesText
	{
		// The live list is returned, so a caller's RemoveAt changes this reader's data.
		get {return namesText;}
	}
	
	//Property for the DialogTextList
	public List<string> DialogText
	{
		get {return dialogText;}
	}
	
    public List<int> EventID
	{
		get {return eventID;}
    }
}
