/*
 * Sets the shoji and the shomei lights for each answer page through RoomController messages. On
 * restore, it rebuilds both from ApplicationController's saved flags. Because of this, the backup
 * step needs to save nothing.
 */
using UnityEngine;
using DG.Tweening;

public class Answer94 : AnswerBase 
{   
    private SetShomeiLight setLight = new SetShomeiLight();

    protected override void BackUpGameObjectState()
    {

    }

    protected override void SetObjectState()
    {
        int page = m_PageNo + 1;
        switch( page )
        {
            case 1:
            // Pages 1 and 2 share the same setup. Page 3 changes only the lights and leaves the
            // shoji as the earlier page set it.
            case 2:
                GameObject.FindWithTag("RoomController").SendMessage( "SetShoji" , false );
                setLight = new SetShomeiLight( false , true , false , true);
                GameObject.FindWithTag("RoomController").SendMessage( "SetShomeiLightByHelp" , setLight );
                break;
            case 3:
                setLight = new SetShomeiLight( true , false , false , false);
                GameObject.FindWithTag("RoomController").SendMessage( "SetShomeiLightByHelp" , setLight );
                break;
        }
    }

    protected override void RestoreGameObject()
    {
        GameObject.FindWithTag("RoomController").SendMessage( "SetShoji" , ApplicationController.m_OnOpenShoji );
        // The light flags are passed in the order washitsu, blue, yellow, red, the same order the
        // per-page SetShomeiLight values use.
        setLight = new SetShomeiLight( ApplicationController.m_OnWashitsuSwitch , ApplicationController.m_OnBlueSwitch , ApplicationController.m_OnYellowSwitch , ApplicationController.m_OnRedSwitch);
        GameObject.FindWithTag("RoomController").SendMessage( "SetShomeiLightByHelp" , setLight );
    }
}
