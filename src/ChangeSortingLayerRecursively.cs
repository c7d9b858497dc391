/*
 * Switches a list of sprite renderers between the "Boy" and "OverBoy" sorting layers, optionally
 * starting on the overlay layer.
 */
using UnityEngine;

public class ChangeSortingLayerRecursively : MonoBehaviour
{
    public SpriteRenderer[] spriteRenderers;
    public bool startAtOverlay;
    public bool editorFindSpriteRenderers;

    void Start()
    {
        if (this.startAtOverlay) {
            this.ChangeToOverlay();
        }
    }

    void OnValidate() {
        if (this.editorFindSpriteRenderers) {
            // Resetting the flag makes the inspector checkbox act as a one-shot action; the search
            // also includes inactive children.
            this.editorFindSpriteRenderers = false;
            this.spriteRenderers = GetComponentsInChildren<SpriteRenderer>(true);
        }
    }

    public void ChangeToOverlay() {
        foreach (var spriteRenderer in spriteRenderers)
        {
            spriteRenderer.sortingLayerName = "OverBoy";
        }
    }

    public void ChangeToBoy() {
        foreach (var spriteRenderer in spriteRenderers)
        {
            spriteRenderer.sortingLayerName = "Boy";
        }
    }
}
