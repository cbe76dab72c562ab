/*
 * Holds inspector-filled lists of animators and sprites for hairstyles, clothing, weapons, heads,
 * bodies, mobs and item icons, along with a grave sprite. It has no behavior.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Image_control : MonoBehaviour
{
    public Sprite grave;

    public List<Animator> girl_hairstyle = new List<Animator>();
    public List<Animator> men_hairstyle = new List<Animator>();

    public List<Animator> girl_clothes = new List<Animator>();
    public List<Animator> men_clothes = new List<Animator>();

    public List<Animator> weapon = new List<Animator>();

    public List<Sprite> Sprite_girl_golova = new List<Sprite>();
    public List<Sprite> Sprite_men_golova = new List<Sprite>();
    public List<Sprite> Sprite_girl_telo = new List<Sprite>();
    public List<Sprite> Sprite_men_telo = new List<Sprite>();
    public List<Sprite> mob_id = new List<Sprite>();
    [Header("Иконки итемов id номер")]
    public List<Sprite> itemsico = new List<Sprite>();

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }
}
