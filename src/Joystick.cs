using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }

    public float deadZone = 0;
    public AxisOptions axisOptions = AxisOptions.Both;
    public RectTransform background;

    private RectTransform baseRect;
    private Vector2 input = Vector2.zero;

    protected virtual void Start()
    {
        baseRect = GetComponent<RectTransform>();
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>
    /// The input is the pointer's offset from the ring's centre, in radii of the ring.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.rect.size / 2;
        input = (eventData.position - (Vector2)background.position) / radius;
        if (axisOptions == AxisOptions.Horizontal)
            input.y = 0;
        else if (axisOptions == AxisOptions.Vertical)
            input.x = 0;
        HandleInput(input.magnitude, input.normalized, radius, null);
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude <= deadZone)
        {
            input = Vector2.zero;
        }
        else if (magnitude > 1)
        {
            input = normalised;
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
    }

    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - (Vector2)baseRect.position;
    }
}
