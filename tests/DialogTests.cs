/*
 * Checks that XMLReader takes the dialog with the wanted id and language out of one shared XML
 * text, and that DialogBox types a line out a letter at a time. A tap on ➥ shows a line that is
 * still typing in full, the next tap moves on, and ❏ closes the box.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogTests
{
	const string Xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<dialogs>
	<dialog id=""1"" lang=""en"">
		<text name=""Marry"" eventID=""1"">Hi</text>
		<text name=""Berry"">Go on</text>
	</dialog>
	<dialog id=""1"" lang=""de"">
		<text name=""Marry"" eventID=""1"">Hallo</text>
	</dialog>
	<dialog id=""2"" lang=""en"">
		<text name=""Larry"" eventID=""7"">Bye</text>
	</dialog>
</dialogs>";

	[Fact]
	public void ReaderTakesOnlyTheMatchingDialogAndASecondReadReplacesIt()
	{
		XMLReader reader = new XMLReader();
		reader.ReadXML(new TextAsset(Xml), "1", "en");
		Assert.Equal(new[] { "Hi", "Go on" }, reader.DialogText);
		Assert.Equal(new[] { "Marry", "Berry" }, reader.NamesText);
		// A text with no eventID attribute reads as 0.
		Assert.Equal(new[] { 1, 0 }, reader.EventID);

		reader.ReadXML(new TextAsset(Xml), "2", "en");
		Assert.Equal(new[] { "Bye" }, reader.DialogText);
		Assert.Equal(new[] { 7 }, reader.EventID);

		//With no whitespace between them, the dialog right after a skipped one is still read.
		reader.ReadXML(new TextAsset(Xml.Replace("\r", "").Replace("\n", "").Replace("\t", "")), "1", "de");
		Assert.Equal(new[] { "Hallo" }, reader.DialogText);
	}

	[Fact]
	public void BoxTypesLetterByLetterAndTapsCompleteAdvanceAndClose()
	{
		using (Play play = new Play(99, () => Engine.Levels[99] = () => {
			GameObject o = new GameObject("dialog");
			o.AddComponent<AudioSource>();
			DialogBox box = o.AddComponent<DialogBox>();
			box.dialogXML = new TextAsset(Xml);
			box.skin = new GUISkin { customStyles = new[] { new GUIStyle("displayName") } };
			box.beginOnStart = true;
		})) {
			DialogBox box = play["dialog"].GetComponent<DialogBox>();
			// GetLine loads the first line, and after one frame only its first letter shows.
			box.GetLine();
			play.Host.Frame();
			Assert.Equal("H", Text(play));
			Assert.Equal("Marry", box.NameOfSpeaker);
			Assert.Equal(1, box.EventID);

			// The first tap completes the typed line; the second goes on to Berry's line.
			play.Host.Tap("➥");
			Assert.Equal("Hi", Text(play));
			play.Host.Tap("➥");
			Assert.Equal("Berry", box.NameOfSpeaker);
			Assert.Equal(0, box.EventID);
			play.Host.Wait(1);
			Assert.Equal("Go on", Text(play));

			play.Host.Tap("❏");
			Assert.True(box.FinishedDialog);
			Assert.True(box.hide);
		}
	}

	/// <summary>
	/// Draws one frame and returns the text of the last Box drawn in it, which holds the typed
	/// line.
	/// </summary>
	static string Text(Play play)
	{
		play.Host.Frame();
		return GUI.lastFrame.Last(d => d.kind == "Box").text;
	}
}
