/*
 * Replaces the Inspector for Transform components so that each redraw passes every selected
 * transform with hasChanged set, unless tagged "MainCamera" or "noZSet", to ZSetter.SetZ before
 * drawing the default fields.
 */
using UnityEditor;
using UnityEngine;

[CustomEditor(typeof(Transform))]
public class ZSetterEditor : Editor
{
    public bool activateZSet = true;
    public override void OnInspectorGUI()
    {
        EditorGUIUtility.LookLikeControls();

        // iterate through all selected transforms
        if (activateZSet)
        {
            foreach (Transform t in Selection.transforms)
            {
                // if the position changed, recalculate the z value
                if ((t.hasChanged && t.gameObject.tag != "MainCamera" && t.gameObject.tag != "noZSet"))
                {
                    ZSetter.SetZ(t.gameObject);
                    // Cleared after SetZ so an object is handled once per change rather than on
                    // every Inspector redraw.
                    t.hasChanged = false;
                }
            }
        }

        DrawDefaultInspector();		
    }
}
