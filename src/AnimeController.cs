/*
 * Plays one of five Timeline sequences and, once that sequence is no longer playing, starts the
 * next game step through SendMessage. The private PlayAnime methods can be reached by SendMessage.
 * Each one clears m_OnEnd, sets m_OnCheck and its own flag, and then plays its director. Update
 * polls while m_OnCheck is set. On the first frame the director is not Playing, it clears the
 * flags and sends a follow-up message, in most cases a screen number to the object tagged
 * PanelWall.
 */
using UnityEngine;
using UnityEngine.Playables;
using System.Collections;

public class AnimeController : MonoBehaviour 
{
    public PlayableDirector m_UnlockShikake2;
    private bool m_OnUnlockShikake2;

    public PlayableDirector m_UnlockOkujoTobira;
    private bool m_OnUnlockOkujoTobira;

    public PlayableDirector m_OpenOkujoDoor;
    private bool m_OnOpenOkujoDoor;

    public PlayableDirector m_NezumiCheeseAri;
    private bool m_OnNezumiCheeseAri;

    public PlayableDirector m_NezumiHonDozo;
    private bool m_OnNezumiHonDozo;

    /// <summary>
    /// m_OnEnd is set by the block that finishes, so the blocks after it skip for the rest of that
    /// frame. m_OnCheck turns the polling in Update on and off.
    /// </summary>
    private bool m_OnEnd;
    private bool m_OnCheck;

    void Update()
    {
        // When no sequence has been started, Update returns at once and skips every state check.
        if(!m_OnCheck)
        {
            return;
        }

        if ( m_OnUnlockShikake2 == true && m_OnEnd == false )
        {
            // Any state other than Playing counts as finished, including a paused director.
            if ( m_UnlockShikake2.state == PlayState.Playing )
            {
                // Playing.
            }else{
                m_OnEnd = true;
                m_OnUnlockShikake2 = false;
                m_OnCheck = false;
                // The number is passed as the argument of OnScreenButton on the PanelWall object.
                GameObject.FindWithTag("PanelWall").SendMessage( "OnScreenButton" , 121 );
            }
        }

        if ( m_OnUnlockOkujoTobira == true && m_OnEnd == false )
        {
            if ( m_UnlockOkujoTobira.state == PlayState.Playing )
            {
                // Playing.
            }else{
                m_OnEnd = true;
                m_OnUnlockOkujoTobira = false;
                m_OnCheck = false;
                // The key animation object under FloorRF is hidden before the screen is switched.
                GameObject.FindWithTag("RoomController").transform.Find("FloorRF").SendMessage("UnDispAnimOkujoKey");
                GameObject.FindWithTag("PanelWall").SendMessage( "OnScreenButton" , 104 );
            }
        }

        if ( m_OnOpenOkujoDoor == true && m_OnEnd == false )
        {
            if ( m_OpenOkujoDoor.state == PlayState.Playing )
            {
                // Playing.
            }else{
                m_OnEnd = true;
                m_OnOpenOkujoDoor = false;
                m_OnCheck = false;
                GameObject.FindWithTag("PanelWall").SendMessage( "OnScreenButton" , 100 );
            }
        }

        if ( m_OnNezumiCheeseAri == true && m_OnEnd == false )
        {
            if ( m_NezumiCheeseAri.state == PlayState.Playing )
            {
                // Playing.
            }else{
                m_OnEnd = true;
                m_OnNezumiCheeseAri = false;
                m_OnCheck = false;
                // This screen change goes through a coroutine, which adds a one-second delay.
                StartCoroutine(MoveScreen258());
            }
        }

        if ( m_OnNezumiHonDozo == true && m_OnEnd == false )
        {
            if ( m_NezumiHonDozo.state == PlayState.Playing )
            {
                // Playing.
            }else{
                m_OnEnd = true;
                m_OnNezumiHonDozo = false;
                m_OnCheck = false;
                // Event 13 is saved before the screen change is sent.
                ApplicationController.SaveEventInfoProc( 13 );
                GameObject.FindWithTag("PanelWall").SendMessage( "OnScreenButton" , 255 );
            }
        }
    }

    private IEnumerator MoveScreen258()
    {
        // WaitForSeconds counts scaled time, so the delay follows Time.timeScale.
        yield return new WaitForSeconds(1.0f);
        GameObject.FindWithTag("PanelWall").SendMessage( "OnScreenButton" , 258 );    
    }

    private void PlayAnimeUnlockShikake2()
    {
        // m_OnEnd is cleared first; otherwise a sequence that ended earlier would block Update
        // from noticing this one finish.
        m_OnEnd = false;
        m_OnCheck = true;
        m_OnUnlockShikake2 = true;
        m_UnlockShikake2.Play();
    }

    private void PlayAnimeUnlockOkujoTobira()
    {
        m_OnEnd = false;
        m_OnCheck = true;
        m_OnUnlockOkujoTobira = true;
        m_UnlockOkujoTobira.Play();
    }

    private void PlayAnimeOpenOkujoDoor()
    {
        m_OnEnd = false;
        m_OnCheck = true;
        m_OnOpenOkujoDoor = true;
        m_OpenOkujoDoor.Play();
    }

    private void PlayAnimeNezumiCheeseAri()
    {
        m_OnEnd = false;
        m_OnCheck = true;
        m_OnNezumiCheeseAri = true;
        m_NezumiCheeseAri.Play();
    }

    private void PlayAnimeNezumiHonDozo()
    {
        m_OnEnd = false;
        m_OnCheck = true;
        m_OnNezumiHonDozo = true;
        m_NezumiHonDozo.Play();
    }
}
