using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the level's progress. Each care step reports its heart index (1-based) when it is done; an
/// index counts once. When all numAction actions are done the finish sound plays and finish shows.
/// </summary>
public class Control : MonoBehaviour {

	public int numAction;
	public GameObject finish;
	private List<int> actionDone = new List<int>();

	public void SetFinishAction (int index)
	{
		if (actionDone.Contains (index))
			return;
		actionDone.Add (index);
		if (actionDone.Count == numAction)
		{
			GameObject.Find ("BGScreen").GetComponent<SoundEffect> ().PlayAudioFinishScreen ();
			finish.SetActive (true);
		}
	}
}
