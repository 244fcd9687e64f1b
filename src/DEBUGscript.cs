/*
 * Logs every contact of a 3D collision on each physics step it lasts, and draws each contact
 * normal as a debug ray.
 */
using UnityEngine;

public class DEBUGscript : MonoBehaviour
{
    void OnCollisionStay(Collision collision)
    {
        print("Activated");
        foreach (ContactPoint contact in collision.contacts)
        {
            print(contact.thisCollider.name + " hit " + contact.otherCollider.name);
            Debug.DrawRay(contact.point, contact.normal, Color.white);
        }
    }

}
