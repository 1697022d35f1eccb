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
		

			Vector3 vector = mainCamera.WorldToScreenPoint(currentTarget.position + offset);
			// A target behind the camera projects mirrored. Negating the point flips it so that,
			// once clamped, the marker sits on the side the target is on.
			if (vector.z < 0f)
			{
				vector *= -1f;
			}
			// Keeps the marker clampBorderSize pixels inside each screen edge and drops the depth.
			Vector3 position = new Vector3(Mathf.Clamp(vector.x, clampBorderSize.x, (float)Screen.width - clampBorderSize.x), Mathf.Clamp(vector.y, clampBorderSize.y, (float)Screen.height - clampBorderSize.y), 0f);
			myRectTransform.position = (clampToScreen ? position : vector);
		


	}
}
