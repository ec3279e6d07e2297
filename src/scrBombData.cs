/*
 * Runs a bomb puzzle in which two slider readings, refreshed by ChangeColor and ChangeBegness,
 * gate the button (T) and wire (Wire) actions, and a wrong move activates the explosion object.
 * Both readings start at zero, so T and Wire explode until their slider has been read. Disco mode
 * fades the light towards random colours and explodes unless the wire was cut first. DisableDisco
 * ends it and explodes.
 */
using System;
using UnityEngine;

public class scrBombData : MonoBehaviour
{
    public AudioSource sound;
    public Animator bAnim1;
    public GameObject dLight;
    public GameObject explosion;
    bool Discoing;
    bool wireCut;
    public GameObject WireRemove;
    public Material wireMat;
    float begness;
    float begT;
    float cMeter;
    public Transform[] begSlide;
    public Transform[] colorSlide;
    float timer = 5;
    Color targetColor = Color.green;

    public scrTimer timerScript;

    // Update is called once per frame
    void Update()
    {
        if (Discoing)
        {

            // When under one frame remains, snap to the target and pick a new random colour for
            // the next 5 seconds.
            if (timer <= Time.deltaTime)
            {
                dLight.GetComponent<Light>().color = targetColor;

                targetColor = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
                timer = 5;
            }
            else
            {
                // The fraction deltaTime/timer of the remaining gap is covered each frame (0.02/2
                // covers 1%), so the colour arrives about when timer runs out.
                dLight.GetComponent<Light>().color = Color.Lerp(dLight.GetComponent<Light>().color, targetColor, Time.deltaTime / timer);
                timer -= Time.deltaTime;
            }
        }
    }

    public void T()
    {
        bAnim1.Play("buttonPushed");
        // The beg slider must be almost fully along its track to stop the countdown.
        if (begness > 0.98f)
        {
            timerScript.StopTimer = true;
        }
        else
        {
            Explode();
        }
    }


    public void Wire()
    {
        WireRemove.SetActive(false);
        if (cMeter > 0.95f)
        {
            wireCut = true;
        }
        else
        {
            Explode();
        }

    }
    public void DiscoMode()
    {
        if (!sound.isPlaying)
        {
            sound.Play();
            dLight.SetActive(true);
        }
        if (!wireCut)
        {
            Explode();
        }
        Discoing = true;
    }
    public void DisableDisco()
    {
        if (Discoing)
        {
            sound.Stop();
            dLight.SetActive(false);
            Discoing = false;
            Explode();
        }

        
    }
    public void ChangeColor()
    {
        cMeter = getSlideValue(colorSlide);
        wireMat.SetColor("_Color", new Color(cMeter, 0, 0, 1));
    }
    public void ChangeBegness()
    {
        begness = getSlideValue(begSlide);
        // Outside disco mode any change from the last reading explodes; begT still follows the
        // reading during disco.
        if (!Discoing)
        {
            if (begness != begT)
            {
                Explode();
            }
        }
       

        begT = begness;
    }
    private float getSlideValue(Transform[] slide)
    {
        // Handle distance from slide[1], divided by the track length from slide[1] to slide[0], is
        // not clamped; 3 of 4 units gives 0.75.
        return Vector3.Distance(slide[1].position, slide[2].position) / Vector3.Distance(slide[1].position, slide[0].position);
    }
    private void Explode()
    {
        explosion.SetActive(true);
    }

}
