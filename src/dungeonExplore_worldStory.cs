/*
 * Fills the story panel's title and body labels with the given texts.
 */
using UnityEngine;

public class dungeonExplore_worldStory : MonoBehaviour {
	public UISubLabel label_story_title;
	public UISubLabel label_story_content;
	
	public void setStory( string title, string content ) {
		label_story_title.setTextContent( title );
		label_story_content.setTextContent( content );
	}
}
