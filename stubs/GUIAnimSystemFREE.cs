// Stand-in for the GUI animation asset's GUIAnimSystemFREE, an outside asset that no registry
// serves: MoveIn shows the panel given and MoveOut hides it, with no tweening.
using UnityEngine;

public class GUIAnimSystemFREE
{
	public static readonly GUIAnimSystemFREE Instance = new GUIAnimSystemFREE();

	/// <summary>Whether panels would move by themselves; the demo turns it off.</summary>
	public bool m_AutoAnimation = true;

	public void MoveIn(Transform panel, bool programmatically) => panel.gameObject.SetActive(true);

	public void MoveOut(Transform panel, bool programmatically) => panel.gameObject.SetActive(false);
}
