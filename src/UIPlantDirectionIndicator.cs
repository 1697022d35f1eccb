using UnityEngine;

public class UIPlantDirectionIndicator : MonoBehaviour
{
	[SerializeField]
	private Vector2 clampBorderSize;

	private RectTransform myRectTransform;

	private Camera mainCamera;

	public Transform currentTarget;

	public bool clampToScreen = true;

	public Vector3 offset;

	private void Awake()
	{
		myRectTransform = GetComponent<RectTransform>();
		mainCamera = Camera.main;
	}

	private void Update()
	{
		

			Vector3 screenPoint = mainCamera.WorldToScreenPoint(currentTarget.position + offset);
			// A target behind the camera projects mirrored through the screen's centre. Mirroring the
			// point back (and negating its depth) puts the marker, once clamped, on the target's side.
			if (screenPoint.z < 0f)
			{
				screenPoint = new Vector3(Screen.width, Screen.height, 0f) - screenPoint;
			}
			// Keeps the marker clampBorderSize pixels inside each screen edge and drops the depth.
			Vector3 position = new Vector3(Mathf.Clamp(screenPoint.x, clampBorderSize.x, Screen.width - clampBorderSize.x), Mathf.Clamp(screenPoint.y, clampBorderSize.y, Screen.height - clampBorderSize.y), 0f);
			myRectTransform.position = (clampToScreen ? position : screenPoint);
		


	}
}
