/*
 * Picks the tk2d camera's scale mode at wake-up from the screen shape, fitting height or width for
 * the first resolution override.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
		public static CameraController instance;
		tk2dCamera mainCamera;

		void Awake ()
		{
				// The 2:3 target ratio is about 0.667 in portrait and becomes 1.5 when the screen
				// is wider than tall.
				float k = 0.4f / 0.6f;
				if (Screen.width > Screen.height) {
						k = 1f / k;		
				}
				mainCamera = gameObject.GetComponent<tk2dCamera> ();
				if ((camera.pixelWidth / camera.pixelHeight) >= k) {
						mainCamera.resolutionOverride[0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitHeight;
				} else {
						mainCamera.resolutionOverride[0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitWidth;
				}
		}
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
}
