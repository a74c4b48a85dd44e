/*
 * Orbits the camera around hedef at distance mesafe. Dragging with the left mouse button changes
 * yaw and pitch, and pitch is clamped. LateUpdate places the camera after the target has moved
 * that frame.
 */
using UnityEngine;

public class MouseIleBakis : MonoBehaviour
{

 public Transform hedef;

 public float mesafe = 8.0f;
 
 public float xHiz = 25.0f;
 public float yHiz = 120.0f;

 public float yMinLimit = 10.0f;
 public float yMaxLimit = 50.0f;
  
  

 private float x =0.0f;
 private float y =0.0f;

 void  Start(){
     Vector3 angles = transform.eulerAngles;
     x = angles.y;
     y = angles.x;

  if (rigidbody)
   rigidbody.freezeRotation = true;
 }

 void  LateUpdate (){

  if (hedef) {
   if (Input.GetMouseButton(0)) {
    // Yaw speed is scaled by the distance, so the same drag turns a farther camera through a
    // larger angle.
    x += Input.GetAxis("Mouse X") * xHiz * mesafe * 0.02f;
    y -= Input.GetAxis("Mouse Y") * yHiz * 0.02f;
   }
  
   y = ClampAngle (y,yMinLimit, yMaxLimit);
  
   Quaternion rotation= Quaternion.Euler(y, x, 0);
   // Rotating the offset (0, 0, -mesafe) puts the camera mesafe units behind the target, looking
   // along its view direction.
   Vector3 position = rotation * new Vector3(0, 0, -mesafe) + hedef.position;
  
    transform.rotation = rotation;
    transform.position = position;

  }
 }

 /// <summary>
 /// Wraps by 360 once before clamping: -370 becomes -10, which the default limits then clamp to 10.
 /// </summary>
 public static float ClampAngle(float angle, float min, float max) {
  if (angle < -360){
   angle += 360;   
  }
  if (angle > 360){
   angle -= 360; 
  }  
  return Mathf.Clamp (angle, min, max);
 }
}
