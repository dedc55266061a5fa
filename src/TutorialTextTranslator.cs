/*
 * On Start, fills each listed UI Text with the database translation for its key, or the default
 * text. Each text is set once; later changes to the language do not update it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[Serializable]
public class TutorialText {
	public Text holder; 
	public string KeyToBeLoaded;
}

public class TutorialTextTranslator : MonoBehaviour {

	public List<TutorialText> texts = new List<TutorialText>();

	// Use this for initialization
	void Start () {
		TranslateText ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// With an empty list there is nothing to translate, so the method returns before the loop.
	/// </summary>
	void TranslateText() {
		if (texts.Count == 0)
			return;

		foreach (TutorialText text in this.texts) {
			text.holder.text = Database.Instance().GetTranslatedOrDefaultText(text.KeyToBeLoaded);
		}
	}
}
