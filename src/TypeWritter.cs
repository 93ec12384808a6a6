using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a message into _TextLabel one character at a time on scaled time, then sets
/// TypingCompleted.
/// </summary>
public class TypeWritter : MonoBehaviour
{
	public Text _TextLabel;
	public bool TypingCompleted;
	public float LetterDelay = 0.05f;

	private Coroutine typing;

	public void AutoTypeMethod(string message)
	{
		// A new message replaces one still being typed.
		if (typing != null)
		{
			StopCoroutine(typing);
		}
		typing = StartCoroutine(TypeMessage(message));
	}

	IEnumerator TypeMessage(string message)
	{
		TypingCompleted = false;
		_TextLabel.text = string.Empty;
		foreach (char letter in message)
		{
			_TextLabel.text += letter;
			yield return new WaitForSeconds(LetterDelay);
		}
		TypingCompleted = true;
	}
}
