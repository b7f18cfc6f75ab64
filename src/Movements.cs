/*
 * Steers the ball across the XZ plane toward the nearest cylinder not yet marked used, and flags
 * that cylinder for RotateHelper, which sets Rotate and clears Move on contact. Once Rotate is
 * cleared, FixedUpdate searches again, and after every cylinder is counted the ball heads back to
 * its start.
 */
using UnityEngine;

public partial class Movements : MonoBehaviour
{
    public bool Move, Rotate;
    public float Speed, CircleRadius;
    public Transform[] AllCylinders;
    Vector3 StartedPosition, NearestCylinder, direction;
    Transform NearestCylinderTransform;
    int PassedCylinders;

    void Start()
    {
        StartedPosition = transform.position;

        for (int i=0; i<AllCylinders.Length; i++)
        {
            // Sets the trigger radius at which RotateHelper catches the ball near each cylinder.
            AllCylinders[i].GetComponent<SphereCollider>().radius = CircleRadius;
        }
        
    }
    void FixedUpdate()
    {
        if (Move && !Rotate)
        {
            MoveBall(NearestCylinder);
        }
        else if (!Move && !Rotate)
        {
            FindNearest();
        }
       
    }

    void FindNearest()
    {
        if (PassedCylinders <= AllCylinders.Length-1)
        {
            // Starting at infinity lets the first unused cylinder win, and with >= a tie goes to
            // the later one.
            NearestCylinder = Vector3.positiveInfinity;

            for (int i = 0; i < AllCylinders.Length; i++)
            {


                if (!AllCylinders[i].gameObject.GetComponent<RotateHelper>().Used && Mathf.Abs(Vector3.Distance(transform.position, NearestCylinder)) >= Mathf.Abs(Vector3.Distance(transform.position, AllCylinders[i].position)))
                {
                    NearestCylinder = AllCylinders[i].position;
                    NearestCylinderTransform = AllCylinders[i];
                }

            }

            PassedCylinders++;
            NearestCylinderTransform.GetComponent<RotateHelper>().NowCylinder = true;
            Move = true; 
            MoveBall(NearestCylinder);
        }
      else  if (PassedCylinders >= AllCylinders.Length)
        {
            PassedCylinders = AllCylinders.Length;
            MoveBall(StartedPosition);
        }
        

    }
   void MoveBall(Vector3 NextObject)
    {

        // Y is dropped, so the ball moves only horizontally, and negating position minus target
        // points at the target; for example, Speed 5 at a 0.02 s physics step moves it 0.1 units.
        direction = new Vector3(transform.position.x - NextObject.x, 0, transform.position.z - NextObject.z);
        direction = -direction.normalized;

    
        transform.position += direction * Time.deltaTime * Speed;

    }
}
