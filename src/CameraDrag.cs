/*
 * Moves the kingdom map camera from touch input. Drags shift target offsets (Idealxraw, Idealyraw)
 * and pinches shift a target field of view (IdealDistance); each LateUpdate, Apply eases the
 * current values toward those targets and places the camera at KindomSceneMgr's initial position
 * minus the offsets. GetCenterCoord then raycasts from the screen centre to a layer-10 tile and
 * reads its grid coordinates from the object name. It reports block and tile changes to
 * KindomSceneMgr and schedules a debounced map request through LateRequest. A finger-down halts
 * all easing until the next gesture.
 */
using UnityEngine;
using System.Collections;

/// 
/// 代码中 z表示左右反向移动没改变，之前-横向
/// x表示上下，之前pc是+向上，所以现在camera_x相减

public class CameraDrag : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it holds the most recently started instance.
    /// </summary>
    public static CameraDrag Instance;
    public Camera mCamera;
	public string coord;                    //格子坐标
	public int CenterPositionX ;			//现坐标
	public int CenterPositionY;
	// Store the time of the last pan request to the server
	private float LastRequestTime = 0;		
	public float cameraOffSet = 45;			//俯视角度

	public float minDistance = 20;          //镜头拉远尺度限制
	public float maxDistance = 30;
	private float initialDistance = 17;     //起始查看拉伸
	private float distance    = 10f;        //建筑镜头距离

	public bool useMove = true;             //summary：镜头可移动
	// Orbiting
	private float xrawSensitivity     = 20f; // How sensitively the camera orbits around X and Y axes
	private float yrawSensitivity     = 80;
    /// <summary>
    /// Until Init_Camera or InitCameraPosition replace these bounds, any value set through
    /// Idealxraw or Idealyraw clamps to exactly 100.
    /// </summary>
    float m_Minidealxaw = 100;   //横向越界处理	
    float m_Maxidealxaw = 100;
    float m_Minidealyaw = 100;   //纵向越界处理	
    float m_Maxidealyaw = 100;
    float idealxaw       = 0;   
    float idealyaw       = 0;
	
	private float lastPanTime = 0;
	// Zooming
	public float pinchZoomSensitivity = 0.5f; // How sensitively the camera zooms when pinching with a multi-touch device

	// Smoothing and damping
	public bool smoothMotion = true;
	public float smoothZoomSpeed = 3.0f; // How quickly the camera moves towards its ideal position.
	private float smoothOrbitSpeed = 2f;
    float startOrbitSpeed = 2;
	// Panning
	public bool allowPanning;
	public float panningSensitivity = 1.0f; // How sensitively the camera pans when performing panning gestures
	public bool invertPanningDirections = false; // inverts how the camera interprets 2-finger panning gestures
	public Transform panningPlane; // The transform on which panning gestures will be projected onto (by default, this object's transform)

	float xraw = 0;
	float yraw = 0;

	/// <summary>
	/// Tile coordinates parsed from the name of the object under the screen centre; they keep their
	/// last values when parsing fails.
	/// </summary>
	public int lx { get; private set; }
	public int ly { get; private set; }
	/// <summary>
	/// -1 marks that no tile has been hit yet; these hold the 32-tile block index last reported to
	/// UpdateContPoint.
	/// </summary>
	private int oldax = -1;
	private int olday = -1;
	/// <summary>
	/// Holds the tile last passed to Set_Land_Move, but is first seeded with the block index.
	/// </summary>
	public int pre_movex = -1;
	public int pre_movey = -1;
	/// <summary>
	/// Tile at which addNewLand last ran; movement is measured from here.
	/// </summary>
	private int oldlx = -1;
	private int oldly = -1;


	// Target orientation
	public float Idealxraw
    { 
        get
        {
            return idealxaw;
        }
        set
        {
            // The range is set in Init_Camera relative to the initial camera X, e.g. initial X
            // 1000 gives a range of -5905 to 1000.
            idealxaw = Mathf.Clamp(value, m_Minidealxaw, m_Maxidealxaw);
        }
    }
    public float Idealyraw
    {
        get
        {
            return idealyaw;
        }
        set
        {
            idealyaw = Mathf.Clamp(value, m_Minidealyaw, m_Maxidealyaw);
        }
    }

	// Latest ideal distance (allows you to change the value while still allowing smooth motion when enabled)
	public float Distance
	{
		get { return distance; }
	} // member for code access if needed

	float idealDistance;
	public float IdealDistance
	{
		get { return idealDistance; }
		set
		{
			// With the default limits, a request for 17 becomes 20, so the near presets below
			// settle at 20 rather than 17.
			idealDistance = Mathf.Clamp(value, minDistance, maxDistance);
		}
	}
	public bool isCameraMoving = true;
	Vector3 idealPanOffset = Vector3.zero;
	public Vector3 IdealPanOffset
	{
		get { return idealPanOffset; }
		set { idealPanOffset = value; }
	}
    public float InitialPosY = 127;
	private void Start()
	{
        Instance = this;
        mCamera = transform.GetComponent<Camera>();
	
		// In case a panning plane is not supplied, use this object's transform by default
		if (!panningPlane)
		{
			panningPlane = transform;
		}
		// distance starts at 17 while IdealDistance clamps to 20, so the field of view eases out
		// from 17 to 20 after start.
		IdealDistance = distance = initialDistance;
		xraw = yraw = 0;
	
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
		Apply();
	}
	
	private void Apply()
	{

		// Distance
		if (smoothMotion)
		{
			// Each frame covers a Time.deltaTime * speed fraction of the remaining gap, e.g. 0.016
			// * 3 ≈ 4.8% of it for zoom at 60 fps.
			distance = Mathf.Lerp(distance, IdealDistance, Time.deltaTime * smoothZoomSpeed);
			xraw = Mathf.Lerp(xraw, Idealxraw, Time.deltaTime * smoothOrbitSpeed);
			yraw = Mathf.Lerp(yraw, Idealyraw, Time.deltaTime * smoothOrbitSpeed);
            // Within 8 units on both offsets and 0.2 on distance counts as settled. This is
            // checked only while smoothing, and LateRequest waits for it.
            if ((Mathf.Abs(xraw - Idealxraw) < 0.08f * 100) &&
                (Mathf.Abs(yraw - Idealyraw) < 0.08f * 100 ) &&
				(Mathf.Abs(distance - IdealDistance) < 0.2 )) {
				isCameraMoving = false;
			
			}
		}
		if (useMove)
		{
            // The "distance" is applied directly as the field of view in degrees, so zoom changes
            // the lens angle, not the camera height.
            mCamera.fieldOfView = distance; // Adjust field of view based on distance
            // Offsets are subtracted, so a larger xraw moves the camera toward lower world X;
            // height stays unchanged.
            mCamera.transform.position = new Vector3(KindomSceneMgr.Instance.m_CameraInitPositionX - xraw, transform.position.y, KindomSceneMgr.Instance.m_cameraInitPositionZ - yraw);

			Update_Popup_Pos ();

		}
	}

	public void Init_Camera()
	{
	
        m_Minidealxaw = KindomSceneMgr.Instance.m_CameraInitPositionX - 6905;
        m_Maxidealxaw = KindomSceneMgr.Instance.m_CameraInitPositionX;
        m_Minidealyaw = KindomSceneMgr.Instance.m_cameraInitPositionZ - 7844;
        m_Maxidealyaw = KindomSceneMgr.Instance.m_cameraInitPositionZ + 125;

		// A C# assignment chain passes the assigned value 0 onward, not the clamped property
		// value, so xraw and yraw are exactly 0 even if the setters clamp.
		Idealyraw = xraw = Idealxraw = yraw = 0;

	}

    public void ChangeCameraDrag()
    {
        // Scales drag speed with zoom; at distance 20 and maxDistance 30, each axis gets two
        // thirds of RawSensitivity.
        yrawSensitivity = KindomSceneMgr.RawSensitivity* distance / maxDistance;
        xrawSensitivity = KindomSceneMgr.RawSensitivity * distance / maxDistance;
    }

	private void LateUpdate()
	{
		Apply();
		GetCenterCoord(mCamera);
	}
    public void Set_distance_Smooth()
    {
        distance = 17;
        IdealDistance = 25;
    }
    public void Set_distance_DA_far()
    {
        distance = 20;
        IdealDistance = 25;
    }
    public void Set_distance_DA_ner()
    {
        distance = 25;
        IdealDistance = 17;
    }

    public void Set_Guide_distance_DA_far()
    {
        distance = 20;
        IdealDistance = 30;
    }
    public void Set_Guide_distance_DA_ner()
    {
        distance = 30;
        IdealDistance = 17;
    }

    //指引、寻路的regionmove
    public void Set_Pos_Smooth(float _posx,float _posz,float _Speed)
    {
        // Requests are ignored until a finger-down clears Last_Change_Scene.
        if (Last_Change_Scene)
            return;

        // Rebasing the targets on the current position discards any unfinished drag target before
        // the move is applied.
        Idealxraw = xraw;
        Idealyraw = yraw;
        // The sped-up orbit rate stays until TargetMove finishes and restores startOrbitSpeed.
        smoothOrbitSpeed *= _Speed;

        smoothMotion = true;
        useMove = true;
        // Subtracting from the target moves the camera toward positive X and Z; _posx of 10 shifts
        // the camera by +10 in X, subject to the clamp.
        Idealxraw -= _posx;
        Idealyraw -= _posz;
        StopAllCoroutines();
        StartCoroutine(TargetMove());
    }

    IEnumerator TargetMove()
    {
        // Waits until the rounded values meet, e.g. 49.6 and 50.2 both round to 50. The exact snap
        // afterwards removes the slow tail of the lerp.
        while (Mathf.RoundToInt(xraw) != Mathf.RoundToInt(Idealxraw) || Mathf.RoundToInt(yraw) != Mathf.RoundToInt(Idealyraw))
        {
            yield return null;
        }

        xraw = Idealxraw;
        yraw = Idealyraw;
        smoothOrbitSpeed = startOrbitSpeed;
    }

    //切换革命中镜头初始化
    public void InitCameraPosition() 
    {
        m_Minidealxaw = KindomSceneMgr.Instance.m_CameraInitPositionX - 6905;
        m_Maxidealxaw = KindomSceneMgr.Instance.m_CameraInitPositionX;
        m_Minidealyaw = KindomSceneMgr.Instance.m_cameraInitPositionZ - 7844;
        m_Maxidealyaw = KindomSceneMgr.Instance.m_cameraInitPositionZ + 125;

        Idealyraw = xraw = Idealxraw = yraw = 0;
        smoothMotion = true;
        useMove = true;
    }

    #region Inputs
    /// <summary>
    /// Handlers are removed in OnDisable so a disabled camera stops receiving gestures.
    /// </summary>
    public void OnEnable()
    {
        FingerGestures.OnDragMove += FingerGestures_OnDragMove;
        FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
        FingerGestures.OnTwoFingerDragMove += FingerGestures_OnTwoFingerDragMove;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
    }

    public void OnDisable()
    {
        FingerGestures.OnDragMove -= FingerGestures_OnDragMove;
        FingerGestures.OnPinchMove -= FingerGestures_OnPinchMove;
        FingerGestures.OnTwoFingerDragMove -= FingerGestures_OnTwoFingerDragMove;
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
    }

    void FingerGestures_OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
            return;
		// Single-finger drags are ignored for 0.25 s after a two-finger pan.
		if (Time.time - lastPanTime < 0.25f || SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
			return; // HACK!!! needed to avoid conflict with 2-finger panning(because of the delay before second finger gets registered)
       
        ChangeCameraDrag();
		KindomSceneMgr.Instance.ShowLandGrid();
        // A delta.x of 10 with sensitivity 20 raises the X target by 4, moving the camera 4 units
        // toward lower X once eased.
        Idealxraw +=  delta.x * xrawSensitivity * .02f;	                  //  X
        Idealyraw +=  delta.y * yrawSensitivity * .02f;                   //  Y                                                    //获取的原始坐标差值*旋转精灵 
		isCameraMoving = true;                                            //取反的时候，变成镜头水平移动 且镜头不能偏移角度
        useMove = true;
		smoothMotion = true;

		// We cancel the guide if the king drags the camera
        if (KindomSceneMgr.Instance.KingdomCamera_Following &&
            UIMgr.Instance.isTouchPanelOpen)
            UIMgr.Instance.CloseUITouchPanel();
    }

    void FingerGestures_OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
            return;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
			return;

		// A positive delta lowers the field of view; delta 4 lowers the target by 2, clamped to
		// the distance limits.
		IdealDistance -= delta * pinchZoomSensitivity;
		smoothMotion = true;
		useMove = true;
    }
	// Called when the panning gesture with 2 fingers is detected
	void FingerGestures_OnTwoFingerDragMove(Vector2 fingerPos, Vector2 delta)
	{
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
            return;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
			return;

		if (allowPanning)
		{
			// Panning happens on the panning plane's local XY plane
			Vector3 panningDelta = -0.02f * panningSensitivity * (panningPlane.right * delta.x + panningPlane.up * delta.y);
			
			if (invertPanningDirections)
				IdealPanOffset -= panningDelta;
			else
				IdealPanOffset += panningDelta;

			// Recorded so FingerGestures_OnDragMove can skip drags that arrive within 0.25 s.
			lastPanTime = Time.time;
		}

	}

	// Called when a finger touches down
	void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
        if (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing)
            return;
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
			return;
        		
		// Single-finger dragging stays enabled only when the touch is not over a UI widget, that
		// is, when the hovered object is the UI camera itself.
		if (UICamera.hoveredObject != UICamera.mainCamera.gameObject)
		{
			FingerGestures.Defaults.Drag.enabled = false;
		}
		else
		{
			FingerGestures.Defaults.Drag.enabled = true;
		}
		Last_Change_Scene = false;
		// Stopping here also releases a pending LateRequest, which only sends once isCameraMoving
		// is false.
		isCameraMoving = false;
		smoothMotion = false;
		useMove = false;
	}
	#endregion

	// 计算中心点在kingdom世界中坐标位置和格子索引位置
	void GetCenterCoord(Camera cam)
	{
        if (SceneMgr.Instance == null || SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
            return ;

		mRay = cam.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
		if (Physics.Raycast(mRay, out mHit))
		{
			// Only layer-10 hits count as map tiles; other hits leave every coordinate unchanged.
			if(mHit.transform.gameObject.layer != 10)
				return;
            string area = mHit.transform.name;
			try
			{
                int last = area.LastIndexOf("_");
				// Characters from index 4 up to the last underscore give lx and the rest give ly,
				// so a name reading 37_12 from its fifth character yields lx 37, ly 12.
				lx = int.Parse(area.Substring(4, last - 4));
                ly = int.Parse(area.Substring(last + 1));
                    // Integer division groups tiles into 32-wide blocks; tile 37 is in block 1.
                    newax = lx /32;
                    neway = ly /32;
				CenterPositionX = lx;
				CenterPositionY = ly;
                coord = UIUsefulTool.FormatKXYPos(DataMgr.CKingID, lx, ly);
			}
			catch
			{
                Debug.Log("error on " + area + "  " + newarea);
			}
			// The first hit only records the block; later block changes are passed to
			// UpdateContPoint with both the new and the old block.
			if (oldax == -1)
			{
				oldax = newax;
				olday = neway;
				pre_movex = newax;
				pre_movey = neway;
			}
			else if (oldax != newax || olday != neway)
			{
				KindomSceneMgr.Instance.UpdateContPoint(newax, neway, oldax, olday);
				oldax = newax;
				olday = neway;
			}
			if (oldlx == -1)
			{
				oldlx = lx;
				oldly = ly;
			}
			else
			{
				// From the second hit on, each change of centre tile is reported to Set_Land_Move.
				if (lx != pre_movex || ly != pre_movey)
				{
					KindomSceneMgr.Instance.Set_Land_Move(lx, ly);
					pre_movex = lx;
					pre_movey = ly;
				}
				// Requests start only after the centre moves 3 or more tiles on either axis from
				// oldlx/oldly, e.g. from 10 to 13.
				if (Mathf.Abs(lx - oldlx) >= 3 || Mathf.Abs(ly - oldly) >= 3)
				{

					// Cancels a request scheduled under 0.7 s ago, so only the latest move in a
					// burst reaches the server.
					if (LastRequestTime > 0 && Time.time - LastRequestTime < 0.7f)
                        CancelInvoke("LateRequest");
					
					
					Invoke("LateRequest", 0.5f);

					LastRequestTime = Time.time;
					KindomSceneMgr.Instance.addNewLand(lx, ly);
					oldlx = lx;
					oldly = ly;
				}
			}
		}
	}

    /// <summary>
    /// 移动镜头获取建筑中心点后，更新建筑气泡
    /// </summary>
	private void Update_Popup_Pos()
	{
	
		// The event is sent only while the touch panel is open in the kingdom scene.
		if (UIMgr.Instance.isTouchPanelOpen && 
            SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
			EventMgr.Instance.DispatchEvent (new CoreEvent<bool> (ECoreEventType.EID_Update_Popup_Position, true));
	}

    RaycastHit mHit;
    Ray mRay;
	string newarea;
    int newax, neway;
	int m_send_to_S_x;
	int m_Send_to_S_y;
	public bool Last_Change_Scene = false;
	public void LateRequest()
	{
		// Polls every 0.5 s until the camera settles, then sends the tile current at that moment
		// rather than when it was scheduled.
		if (isCameraMoving)
		{
			Invoke("LateRequest", 0.5f);
		}
		else
		{
			m_send_to_S_x = lx;
			m_Send_to_S_y = ly;
            if (!GuideDramaMgr.IsGuideDramaing)
            {
                NetMgr.Instance.UINetKingdomMap.MoveMapInfoRequest(m_send_to_S_x, m_Send_to_S_y, DataMgr.CKingID, DataMgr.Instance.UserData.UserID);
            }
        }
	}

}
