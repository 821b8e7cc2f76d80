// Stand-in for the EasyTouch plug-in: EasyTouch (static gesture events fed from the mouse) and Gesture.
using UnityEngine;

public class Gesture
{
    public Vector2 position;
}

public class EasyTouch : MonoBehaviour
{
    public delegate void GestureHandler(Gesture gesture);

    // Field-like events: the compiler names each backing field like its event, and TouchControl
    // finds the handlers through those fields by reflection.
    public static event GestureHandler On_TouchStart;
    public static event GestureHandler On_TouchUp;
    public static event GestureHandler On_DragStart;
    public static event GestureHandler On_Drag;
    public static event GestureHandler On_DragEnd;

    private static EasyTouch _instance;

    public static EasyTouch instance
    {
        get
        {
            if (_instance == null)
                _instance = new GameObject("EasyTouch").AddComponent<EasyTouch>();
            return _instance;
        }
    }

    public Camera easyTouchCamera;

    private const float DragThreshold = 5f;
    private bool _down;
    private bool _dragging;
    private Vector2 _start;

    void Awake()
    {
        if (_instance == null)
            _instance = this;
    }

    // Follows the button's state from frame to frame; a press and release within one frame still
    // give a touch start and a touch up.
    void Update()
    {
        Vector2 pos = Input.mousePosition;
        bool pressed = Input.GetMouseButton(0) || Input.GetMouseButtonDown(0);
        if (pressed && !_down)
        {
            _down = true;
            _dragging = false;
            _start = pos;
            Raise(On_TouchStart, pos);
        }
        else if (pressed)
        {
            if (!_dragging && (pos - _start).magnitude > DragThreshold)
            {
                _dragging = true;
                Raise(On_DragStart, pos);
            }
            if (_dragging)
                Raise(On_Drag, pos);
        }
        if (_down && (!pressed || Input.GetMouseButtonUp(0)))
        {
            if (_dragging)
                Raise(On_DragEnd, pos);
            Raise(On_TouchUp, pos);
            _down = false;
            _dragging = false;
        }
    }

    private static void Raise(GestureHandler handler, Vector2 pos)
    {
        if (handler != null)
            handler(new Gesture { position = pos });
    }
}
