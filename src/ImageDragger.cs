/*
 * Lets a UI image be dragged by the pointer, and records it in the static
 * ImageManager.currentImage on drag start, on each drag step, on drag end and on click.
 * lastMousePosition is set in OnBeginDrag and carried through each OnDrag, so every step moves the
 * image by that step's pointer movement.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ImageDragger : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private Vector2 lastMousePosition;
    public static GameObject current;
    private Image image;
    public int layer;



    public void OnBeginDrag(PointerEventData eventData)
    {
        lastMousePosition = eventData.position;
        ImageManager.currentImage = gameObject;
    }

    public void OnDrag(PointerEventData eventData)
    {
        ImageManager.currentImage = gameObject;

        Vector2 currentMousePosition = eventData.position;
        // For example, a last position of (100,200) and a current one of (110,195) give (10,-5),
        // which is added to the position. Saving the new position below keeps each step relative
        // rather than cumulative.
        Vector2 diff = currentMousePosition - lastMousePosition;

        RectTransform rect = GetComponent<RectTransform>();

        Vector3 position = rect.position + new Vector3(diff.x, diff.y, 0);

        rect.position = position;

        lastMousePosition = currentMousePosition;
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        ImageManager.currentImage = gameObject;
    }

    private bool IsRectTransformInsideSreen(RectTransform rectTransform)
    {
        bool isInside = false;
        Vector3[] corners = new Vector3[4];
        rectTransform.GetWorldCorners(corners);
        int visibleCorners = 0;
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        foreach (Vector3 corner in corners)
        {
            if (rect.Contains(corner))
            {
                visibleCorners++;
            }
        }
        // Returns true only when all four world corners fall within the screen-pixel rectangle.
        if (visibleCorners == 4)
        {
            isInside = true;
        }
        return isInside;
    }

    public void OnImageClick()
    {
        ImageManager.currentImage = gameObject;
        // Only the x scale is read into the slider.
        ReferenceManager.Instance.sliderScaleImage.value = transform.localScale.x;

    }

    public void SetCanvasPopUpInterfaceToFornt()
    {
        transform.SetParent(GameObject.Find("Canvas_PopUp_Interface").transform);
    }

    public void SetThisOnTop()
    {
        Transform t = transform.parent;
        int parentIndex = t.GetSiblingIndex();

    }

}
