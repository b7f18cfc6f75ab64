/*
 * Makes the ball orbit a cylinder: when the ball enters the trigger of the cylinder Movements
 * picked, a copy of Rotatarcenter is spawned at the cylinder and the ball is parented to it, so
 * spinning the copy carries the ball around. When the spin ends, the ball is unparented and
 * Movements resumes.
 */
using UnityEngine;

public partial class RotateHelper : MonoBehaviour
{
    public bool Used, NowCylinder;
    public GameObject Rotatarcenter;
    GameObject Player, ExistingRotator;

    void OnTriggerEnter(Collider other) // обрабатываем срабатывание
    {
        if (other.gameObject.CompareTag("Player") && Used==false && NowCylinder==true) // если объект с которым мы столкнулись имеет тег player то срабатывает нужный код
        {
            Player = other.gameObject;

            Player.GetComponent<Movements>().Rotate = true;
            Player.GetComponent<Movements>().Move = false;

            Used = true;

            ExistingRotator = Instantiate(Rotatarcenter, gameObject.transform.position, Quaternion.identity);
            Player.gameObject.transform.parent = ExistingRotator.transform;
        }
    }

    void FixedUpdate()
    {
        if (Used == true && ExistingRotator != null && NowCylinder==true)
        {
            ExistingRotator.transform.Rotate(Vector3.up * Time.deltaTime * Player.gameObject.GetComponent<Movements>().Speed*8);

            // The first step turns by a positive angle, which gives a positive y, so the spin ends
            // only once y later falls into the range from -0.1 to 0.
            if (ExistingRotator.transform.rotation.y <= 0 && ExistingRotator.transform.rotation.y >= -0.1F )
            {   

                Player.gameObject.transform.eulerAngles = Vector3.zero;
                Player.gameObject.transform.parent = null;
                Player.GetComponent<Movements>().Rotate = false;
                NowCylinder = false;
                Destroy(ExistingRotator);
            }
        }
    }

}
