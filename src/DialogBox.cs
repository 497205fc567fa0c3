/*
 * StartDialog has XMLReader fill three parallel lists (speaker names, lines and event IDs) for one
 * dialog ID and language. Each GetLine call takes the front entry of every list and starts
 * TypeText, which adds one letter at a time to displayText with a pause and an optional sound.
 * Every GUI pass, OnGUI draws a name box and a text box, recomputing the layout when the screen
 * size changes, and the text box itself acts as the next button. A press while a line is still
 * typing completes that line. After the last line, a press on the end button hides the box and
 * sets FinishedDialog once the text is fully typed.
 */
using UnityEngine;
using System;
using System.Collections;

public class DialogBox : MonoBehaviour
{

	public TextAsset dialogXML = new TextAsset(); //The XML file with the dialog in it (generate with dialog tool)

	/// <summary>
	/// Compared as exact strings with the dialog element's id and lang attributes.
	/// </summary>
	public string dialogID = "1"; //The dialog id, 1 (1..n)
	public string launguage = "en"; //Languages: en, de (shortcut)

	public GUISkin skin; //GUISkin for our Dialogbox
	public bool hide; //Hide or show Dialogbox
	public float letterPause = 0.03f; //Pause between the letters of the text
	/// <summary>
	/// When false, no button is drawn before the last line, so earlier lines advance only through
	/// GetLine calls.
	/// </summary>
	public bool skippable = true; //Should every box treated as one box which delete each other or are they all skippable
	public AudioClip letterSound; //Sound we pay when a letter appear
	
	public bool displayTestText;
	public bool beginOnStart; //Begin the dialog when the game start
	public bool speakVisuals; //Particle Visuals, when a figure speaks

	private string dialog = "This is a test text. Touch or click to display text from XML"; //Textstring for the test text
		
	private XMLReader dialogGetter = new XMLReader(); //New XMLReader object to read the XML file

	private string displayText = string.Empty; //The text which is actually displayed including the appearing letters
	
	/// <summary>
	/// Starts true so the first GetLine call moves to a new line instead of completing one.
	/// </summary>
	private bool textTyped = true; //Did we typed the text
	private bool reachedEnd; //Did we reach the end of the Arrays (all text displayed)
	private bool finishedDialog; //Did the dialog finished (textarray finished and box closed

	/// <summary>
	/// These are fractions of the screen size; in landscape only boxVertical and boxHeight are
	/// used.
	/// </summary>
	private float boxHorizontal = 0.05f; //Horizontal start position of the box
	private float boxVertical = 0.75f; //Vertical start position of the box
	private float boxWidth = 0.9f; //Width of box
	private float boxHeight = 0.2f;	//Height of box

	private string nextButtonText; //Text on the next button
	private string nameOfSpeaker; //The name of who is speaking atm.
	private int eventID;

	private float boxHo, boxVe, boxW, boxH; //GUI start and size values
	private float nameHo, nameVe, nameW, nameH; //GUI start and size values fopr the GUI Name Box

    /// <summary>
    /// Both start at 0, so the first OnGUI pass always runs ResizeGUI.
    /// </summary>
    private int resWidth, resHeight;
	
	void Start()
	{
		//If choosed Start the beginn the Dialog.
		if (beginOnStart) 
		{
			StartDialog();	
		}
	}
    
    #region propertys

    public string DialogID
    {
        get { return dialogID; }
        set { dialogID = value; }
    }

    public string Launguage
    {
        get { return launguage; }
        set { launguage = value; }
    }

    public GUISkin Skin
    {
        get { return skin; }
        set { skin = value; }
    }

    public bool Hide
    {
        get { return hide; }
        set { hide = value; }
    }

    public float LetterPause
    {
        get { return letterPause; }
        set { letterPause = value; }
    }

    public bool Skippable
    {
        get { return skippable; }
        set { skippable = value; }
    }

    public bool FinishedDialog
    {
        get { return finishedDialog; }
    }

    public int EventID
    {
        get { return eventID; }
        set { eventID = value; }
    }

    public string NameOfSpeaker
    {
        get { return nameOfSpeaker; }
    }
    #endregion

	//Starts the Dialog and read the XML
	public void StartDialog()
	{
		//Setting the standard text for the nextButton (Standard is a Playing Symbol; but we use a text which is stored in a font; up arrow mirrored (please see Readme.txt)
		nextButtonText = "➥";
		
		// Cleared so the same box can run another dialog after finishing one.
		reachedEnd = false;
		finishedDialog = false;
		
		//Read the function to read the XML return the lists with the infos
		dialogGetter.ReadXML(dialogXML, dialogID, launguage);
		
		//If we want to display the test text
		if (displayTestText) 
		{
			//Show box
			Hide = false;
			
			//Set name and begin typing the test text
			nameOfSpeaker = "Test";
			// dialog still holds the test string here, so that is what gets typed.
			StartCoroutine("TypeText");		
		}
		else 
		{		
			//Set the string for the text
			dialog = string.Empty;
		}
				
	}

    void OnGUI()
    {
        //Dont draw a box if we want to hide it
        if (!hide)
        {
            // Sizes are recomputed only when the resolution changes, because ResizeGUI also
            // rewrites the font sizes on the shared skin.
            if (resWidth != Screen.width || resHeight != Screen.height)
            {
                resWidth = Screen.width;
                resHeight = Screen.height;

                ResizeGUI();
            }
            
            
        
            //Use our GUISkin to draw the box
            GUI.skin = skin;

            //Our box which displays the name of the person who is speaking at the moment
            GUI.Box(new Rect(nameHo, nameVe, nameW, nameH), nameOfSpeaker, "displayName");

            //Our box which displays the text of the actual person
            GUI.Box(new Rect(boxHo, boxVe, boxW, boxH), displayText);

            /////////////////////////////// clickable part
            if (skippable && !reachedEnd)
            {
                //Our next button changes depending on if the dialog end is reached.
                if (GUI.Button(new Rect(boxHo, boxVe, boxW, boxH), nextButtonText))
                {
                    // GetLine either completes the current line or moves to the next one,
                    // depending on textTyped.
                    GetLine();
                }
            }

            //Our last next button which will disappear
            if (reachedEnd)
            {
                // Two presses may be needed: if typing is still running, the first press only
                // reveals the full text and the second hides the box and marks the dialog
                // finished.
                if (GUI.Button(new Rect(boxHo, boxVe, boxW, boxH), nextButtonText))
                {
                    //If all letters in the actual text are typed, hide it and say dialog is finished
                    if (textTyped)
                    {
                        hide = true;
                        finishedDialog = true;
                    }

                    //If the letters are not all typed, stop writing
                    StopCoroutine("TypeText");
                    textTyped = true;

                    //Show all the text
                    displayText = dialog;
                }
            }
            /////////////////////////////
        }
    }

    void ResizeGUI()
    {        
        //If width is more then height = landscape mode
        if (Screen.width > Screen.height)
        {
            // For a 1920x1080 screen: boxHo 420, boxW 1080, boxVe 810, boxH 216, a box as wide as
            // the screen is tall, centred horizontally.
            boxHo = (Screen.width - Screen.height) * 0.5f;
            boxVe = (Screen.height) * boxVertical;
            boxW = (Screen.height);
            boxH = (Screen.height) * boxHeight;
        }
        else //else its portrait mode
        {
            boxHo = (Screen.width) * boxHorizontal;
            boxVe = (Screen.height) * boxVertical;
            boxW = (Screen.width) * boxWidth;
            boxH = (Screen.height) * boxHeight;
        }

        //Size for the name box
        nameHo = boxHo;
        // With the numbers above, the name box starts at 745.2 and is 64.8 high, so it ends
        // exactly at the text box top (810) and is 216 wide.
        nameVe = boxVe * 0.92f;
        nameW = boxW * 0.2f;
        nameH = boxH * 0.3f;


        // For boxH 216 this gives font size 43 for the box and button and 32 for the name;
        // FindStyle returns null when the skin has no "displayName" style.
        skin.box.fontSize = (int)(boxH * 0.2f);
        skin.button.fontSize = (int)(boxH * 0.2f);
        skin.FindStyle("displayName").fontSize = (int)(boxH * 0.15f);
    }
	
	//GetLine is called by the next-Button or after finsihing the test text, so that we first read all the lines in the array
	public void GetLine()
	{
		if (textTyped) //If the actual text is typed, come to the next one
		{
			// An empty list does nothing, and reachedEnd keeps its previous value.
			if (dialogGetter.DialogText.Count > 0) //Check if the List is still full (count is number of items we want to know if its 0)
			{
				reachedEnd = false;
				
				//The name of the speaker is on the first position
				nameOfSpeaker = dialogGetter.NamesText[0];
				// The three lists are parallel, so taking index 0 from each and removing it keeps
				// them aligned for the next call.
				dialogGetter.NamesText.RemoveAt(0); //Remove the name from the list so that we dont need to know the position
				
				//The text for the speaker is on the first position
				dialog = dialogGetter.DialogText[0];
				dialogGetter.DialogText.RemoveAt(0); //Remove the text from the list so that we dont need to know the position
				
				//The eventID for the speaker is on the first position
				eventID = dialogGetter.EventID[0];
				dialogGetter.EventID.RemoveAt(0); //Remove the eventID from the list so that we dont need to know the position
				
				
				displayText = string.Empty; //Erase all written letters on the position for the new text
				
				//Stop the actual dialog and begin a new one
				StopCoroutine("TypeText");
				// StopCoroutine with a string stops only coroutines started by name, which is how
				// TypeText is always started here.
				StartCoroutine("TypeText");	
				
				//If we reached the last position in the list, change the button for ending the conversation
				if (dialogGetter.DialogText.Count == 0) 
				{
					// This is the last line: the end glyph replaces the arrow, and reachedEnd
					// removes the skippable button so only the closing button remains.
					nextButtonText = "❏";
					reachedEnd = true;
				}
			
			}
			
		} 
		else //Else (current text isnt finished) stop writing the letters and show the whole text
		{
			// Setting this here lets the next press advance instead of completing the line again.
			textTyped = true;
			displayText = dialog;
			StopCoroutine("TypeText");	
		}
	}
	
	//TypeText is for typing the text letter per letter
	IEnumerator TypeText()
	{
		//do i speak?
        if (speakVisuals)
        {
            // When speakVisuals is set, a SpeakVisuals component must sit on the same object.
            this.GetComponent<SpeakVisuals>().Visualize();
        }

        bool finishedSound = true;
		
		//If we have a letterSound set in the inspector
		if (letterSound != null) 
		{
			//Play the sound for the whole text
			audio.clip = letterSound;
			audio.Play();
		}
			
		
		//Set that we aren't typed with the whole text so the next-button wont work
		textTyped = false;
		
		//Extract every letter in the String of all letters
		foreach (char letter in dialog.ToCharArray())
		{
			//Add the letter to the Text displayed 
			displayText = displayText + letter;
			
			// The clip is restarted only after it stops and never on a space, so a short clip
			// repeats through the line without overlapping.
			if (!audio.isPlaying)
			{
				if (letter != ' ') //if its not a space, play sound
					audio.Play();
			}
				
			
			// One frame plus letterPause passes per letter: at 0.03 and 60 fps that is about 0.05
			// s, roughly 20 letters per second.
			yield return 0;
			
			//Wait a defined amount of time before displaying the next letter
			yield return new WaitForSeconds(letterPause);
			
		}
		
		//The whole text is written so next-button can be used and short dialogs ended
		textTyped = true;
	}
	
}
