/*
 * Plays the assigned clip whenever the Button on this object is clicked. Start adds the
 * AudioSource it plays through, and Awake keeps the object alive across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]

public class ClickSound : MonoBehaviour {
    public AudioClip sound;
    Button button { get { return GetComponent<Button>(); } }
    AudioSource source { get { return GetComponent<AudioSource>(); } }

    void Start()
    {
        // The source property calls GetComponent on each access, so it finds an AudioSource only
        // after this line has added one.
        gameObject.AddComponent<AudioSource>();
        source.clip = sound;
        source.playOnAwake = false;

        button.onClick.AddListener(() => PlaySound());
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
   
    void PlaySound()
    {
        source.PlayOneShot(sound);
    }
}
