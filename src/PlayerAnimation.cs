/*
 * Mirrors three bool fields into Animator parameters every frame; udars and udarsf set or clear
 * both strike flags together.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public Animator anim;
    public bool udarr;//Удар по игроку
    public Animator anim2;
    public bool SecondaryAttacking;//Удар по мобу
    public bool mech;//Мечь по нажатии
    void Start()
    {
        // Both fields take the same Animator on this object, so all three parameters go to one
        // controller.
        anim = gameObject.GetComponent<Animator>();
        anim2 = gameObject.GetComponent<Animator>();
        
        
    }


    void Update()
    {
        anim.SetBool("udar", udarr);
        anim2.SetBool("uda", SecondaryAttacking);
        anim.SetBool("meh", mech);
    }
    public void udars()
    {
        udarr = true;
        SecondaryAttacking = true;
    }
    public void udarsf()
    {
        udarr = false;
        SecondaryAttacking = false;
    }
    void FixedUpdate()
    {
        
    }
}
