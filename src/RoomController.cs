/*
 * Restores and animates the room's puzzle objects from the saved progress held in
 * ApplicationController's static arrays: eventInfo flags, itemInfo, potAngo and the various pass
 * arrays. Awake finds every scene object by hierarchy path once and records its authored local
 * pose in the …PosBK fields. SetRoom later resets unsaved data and then calls SetItem,
 * DeleteEffect, SetHikidashiObject, SetHirakiObject and SetObject, which rebuild every pose, lamp
 * and visibility from the flags. Most other private methods are not called inside the class. They
 * are message handlers run by name through Unity's SendMessage, and each plays a DOTween animation
 * plus a sound on the object tagged AudioMixerController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

public class RoomController : MonoBehaviour
{
    /// <summary>
    /// Prefab copied into m_BidamaObj by SetObject and SetBidama. SetObject destroys every object
    /// tagged bidama before it instantiates again, so repeated restores do not pile up copies.
    /// </summary>
    [SerializeField]
    private GameObject m_BidamaPrefab;
    /// <summary>
    /// The live instance made from m_BidamaPrefab. CheckPotAngo reads its z as the AO entry, and
    /// SetGoalBidama moves it. It must therefore exist, through flag 51, flag 49 or a SetBidama
    /// call, before either of those runs.
    /// </summary>
    private GameObject m_BidamaObj;

    /// <summary>
    /// Prefab spawned once per second by DispBidamaRift while m_OnSpawnRift is set.
    /// DeleteMarbleRift removes the copies by the MarbleRift tag.
    /// </summary>
    [SerializeField]
    private GameObject m_BidamaRiftPrefab;
    /// <summary>
    /// Spawner switch. MoveRiftGRP sets it, and InitProc and StopRift clear it. Update adds
    /// Time.deltaTime to m_SpawnRiftTimer and spawns one rift each time the timer reaches 1 s, so
    /// the first rift appears about one second after MoveRiftGRP.
    /// </summary>
    private bool m_OnSpawnRift;
    /// <summary>
    /// Seconds since the last rift spawn. MoveRiftGRP resets it to 0, and Update sets it back to 0
    /// after each spawn.
    /// </summary>
    private float m_SpawnRiftTimer;

    /// <summary>
    /// Capsule prefab. DasuGachaCapsule drops a new capsule from it, and SetObject recreates a
    /// resting capsule while flag 80 is set and flag 81 is not.
    /// </summary>
    [SerializeField]
    private GameObject m_CapsulePrefab;

    /// <summary>
    /// Steam effect prefab. SetCoffeeSteam parents one copy under each cup, and SetObject destroys
    /// cup children so steam does not stack on a reload.
    /// </summary>
    [SerializeField]
    private GameObject m_EFF_teaSteamPrefab;

    /// <summary>
    /// Indexed by item number, the same index as ApplicationController.itemInfo. SetItem shows an
    /// entry only while its itemInfo value is NO_ITEM. Slots left null in the Inspector are skipped
    /// by SetItem and UnDispGetItemObj.
    /// </summary>
    [SerializeField]
    private GameObject[] m_GetItemObj = new GameObject[30];

    // set_item01
    private GameObject m_SetItemHakoPartsObj;

    // set_item02
    private GameObject m_SetItemFuneObj;

    // yo_fune01
    private GameObject m_Fune1Obj;

    // yo_fune02
    private GameObject m_Fune2Obj;

    // yo_fune04
    private GameObject m_Fune4Obj;

    // yo_fune_dai_lockBarL
    private GameObject m_FuneDaiLockBarLObj;

    // yo_fune_dai_lockBarR
    private GameObject m_FuneDaiLockBarRObj;
    
    // set_item_key_shoji
    private GameObject m_SetItemKeyShojiObj;

    // wa_shojiTobiraR
    private GameObject m_ShojiTobiraRObj;

    // wa_shojiTobiraL
    private GameObject m_ShojiTobiraLObj;

    // yo_tana_A
    private GameObject m_YoTanaAObj;

    /// <summary>
    /// The four objects under yo_counter_isu. SetObject sets each one's y rotation from
    /// m_CounterIsuRotate.
    /// </summary>
    private GameObject[] m_CounterIsuObj = new GameObject[4];

    // use_item_key2
    private GameObject m_UseItemKey2Obj;

    // ka_dengenBox_futa_lock
    private GameObject m_DengenBoxFutaLockObj;

    // ka_dengenBox_futa
    private GameObject m_DengenBoxFutaObj;

    // wa_slide_pic_lever
    private GameObject m_SlidePicLeverObj;

    /// <summary>
    /// Twenty objects found in Awake as wa_slide_pic1 to wa_slide_pic20. SetSlidePic,
    /// GachaSlidePicLever and SlidePicLever broadcast their messages to every one of them.
    /// </summary>
    private GameObject[] m_SlidePicObj = new GameObject[20];

    // yo_sofa_cusion_one
    public static bool m_OnMoveSofaCusion = false;

    // ka_haguruma_mato
    private GameObject m_HagurumaMatoObj;
    /// <summary>
    /// Authored local position of ka_haguruma_mato. SetObject restores it once flag 41 is set, and
    /// MoveMatoHaguruma tweens the y back to this value from the raised pose at 3.24.
    /// </summary>
    private Vector3 m_HagurumaMatoPosBK;

    // ka_haguruma_sho2
    private GameObject m_HagurumaSho2Obj;
    
    /// <summary>
    /// Nine objects that start and stop together. Index 8, ka_haguruma_sho1, is also the one that
    /// MoveMatoHaguruma sends StartCheckPoint to.
    /// </summary>
    private GameObject[] m_HagurumaObj = new GameObject[9];

    // ka_jewelBox_futa
    private GameObject m_JewelBoxFutaObj;

    // shomei_switch_futa
    private GameObject m_ShomeiSwitchFutaObj;

    // shomei_switch
    private GameObject m_ShomeiSwitchObj;

    // shomei_switch_blue
    private GameObject m_ShomeiSwitchBlueObj;

    // shomei_switch_yellow
    private GameObject m_ShomeiSwitchYellowObj;

    // shomei_switch_red
    private GameObject m_ShomeiSwitchRedObj;

    /// <summary>
    /// Busy flag shared by the four PushShomeiSwitch handlers. It is set when a press begins and
    /// cleared in the second tween's OnComplete, about 0.1 s later. Any press in that window is
    /// ignored, so one press cannot toggle a switch twice.
    /// </summary>
    private bool m_OnShomeiSwitch;

    // shomei_switch_light
    private Renderer m_ShomeiSwitchRenderer;

    // shomei_switch_blue_light
    private Renderer m_ShomeiSwitchBlueRenderer;

    // shomei_switch_yellow_light
    private Renderer m_ShomeiSwitchYellowRenderer;

    // shomei_switch_red_light
    private Renderer m_ShomeiSwitchRedRenderer;

    // darkLight_plate
    private GameObject m_DarkLightPlateObj;

    // darkLight_shomeiSwitch
    private GameObject m_DarkLightShomeiSwitchObj;

    // wa_shojikami
    private GameObject m_ShojiKamiObj;

    // wa_shojiKamiDark
    private GameObject m_ShojiKamiDarkObj;

    // wa_shoji_tobiraL_kami
    private GameObject m_ShojiKamiLObj;

    // wa_shoji_tobiraL_kamiDark
    private GameObject m_ShojiKamiLDarkObj;

    // wa_shoji_tobiraR_kami
    private GameObject m_ShojiKamiRObj;

    // wa_shoji_tobiraR_kamiDark
    private GameObject m_ShojiKamiRDarkObj;

    // wa_shoji_kami_kaeru
    private GameObject m_ShojiKamiKaeruObj;

    // wa_shoji_hint_denkiStand
    private GameObject m_ShojiHintDenkiStandObj;

    // wa_shoji_hint
    private GameObject m_ShojiHintObj;

    // wa_shoji_hintL
    private GameObject m_ShojiHintLObj;

    // wa_shoji_hintR
    private GameObject m_ShojiHintRObj;

    // wa_kaeru_hara
    private GameObject m_KaeruHaraObj;

    // wa_kaeru_te_lock
    private GameObject m_KaeruTeLockObj;

    // wa_kaeru_te_unlock
    private GameObject m_KaeruTeUnLockObj;

    // wa_kaeru_te
    private GameObject m_KaeruTeObj;

    // yo_sofa_cusion_one
    private GameObject m_SofaCusionObj;
    /// <summary>
    /// Authored cushion position. SetObject and ModosuSofaCusion snap the cushion back to it.
    /// </summary>
    private Vector3 m_SofaCusionPosBK;

    // wa_hako_futa
    private GameObject m_WashitsuHakoFutaObj;

    // set_item_haguruma
    private GameObject m_SetHagurumaObj;

    // ka_haguruma_sho3
    private GameObject m_HagurumaSho3Obj;

    // ka_sosaban_kidoLamp
    private Renderer m_KidoLampRenderer;

    // ka_sosaban_coffeeLamp
    private Renderer m_CoffeeLampRenderer;

    // ka_coffee_haguruma
    private GameObject m_CoffeeHagurumaObj;

    // set_item_coffee_mame
    private GameObject m_SetCoffeeMameObj;

    // ka_sosaban_shooterPlate
    private GameObject m_SosabanShooterPlateObj;
    /// <summary>
    /// Authored positions of the two plates that CoStartCoffeeIreru raises to y 0.35. The tweens
    /// then return each plate to the y stored here.
    /// </summary>
    private Vector3 m_SosabanShooterPlatePosBK;

    // roboGet_coffee_mame
    private GameObject m_RoboGetCoffeeMameObj;
    /// <summary>
    /// Authored local pose of roboGet_coffee_mame under ka_shooterMamePlate. When flag 30 is not
    /// set, SetObject reparents the object back there and reapplies this pose.
    /// </summary>
    private Vector3 m_RoboGetCoffeeMamePosBK;
    private Quaternion m_RoboGetCoffeeMameRotateBK;

    // ka_shooterMamePlate
    private GameObject m_ShooterMamePlateObj;
    /// <summary>
    /// Authored shooterMamePlate position. SetObject restores it, and the plate sequence in
    /// CoStartCoffeeIreru returns to its y.
    /// </summary>
    private Vector3 m_ShooterMamePlatePosBK;

    // ka_conveyor_belt
    private GameObject m_ConveyorBeltObj;
    /// <summary>
    /// Authored conveyor belt position, restored on every SetObject.
    /// </summary>
    private Vector3 m_ConveyorBeltPosBK;

    // belt_coffeeDriper
    private GameObject[] m_BeltCoffeeDriperObj = new GameObject[4];
    /// <summary>
    /// Authored local positions of the drippers relative to the belt. They are valid only while
    /// each dripper is parented under m_ConveyorBeltObj, which SetObject re-establishes before it
    /// applies them.
    /// </summary>
    private Vector3[] m_BeltCoffeeDriperPosBK = new Vector3[4];

    // belt_coffee_cap
    private GameObject[] m_BeltCoffeeCupObj = new GameObject[4];
    /// <summary>
    /// Authored cup positions relative to the belt. SetObject reparents the cups to the belt before
    /// it applies these, because the cups may have been moved under the slide table.
    /// </summary>
    private Vector3[] m_BeltCoffeeCupPosBK = new Vector3[4];

    // ka_slideTable
    private GameObject m_SlideTableObj;
    /// <summary>
    /// Authored slide table position. MoveSlideTable tweens the table between this x and -4.1034.
    /// </summary>
    private Vector3 m_SlideTablePosBK;

    // wa_slide_pic_neji
    private GameObject m_SlidePicNejiObj;

    /// <summary>
    /// True while the slide table sits at the pulled-out x of -4.1034. MoveSlideTable flips it when
    /// a tween starts, and SetObject sets it from flag 88.
    /// </summary>
    private bool m_OnMoveSlideTable;
    /// <summary>
    /// True while a slide table tween is running. MoveSlideTable ignores further calls until the
    /// tween's OnComplete clears it.
    /// </summary>
    private bool m_OnMoveLockSlideTable;

    // wa_packn_atama
    private GameObject[] m_PacknAtamaObj = new GameObject[4];

    // wa_packn_ude
    private GameObject[] m_PacknUdeObj = new GameObject[4];

    // wa_packn_hako_futa
    private GameObject m_WashitsuPacknHakoFutaObj;

    // ka_saboten
    private GameObject m_SabotenObj;
    /// <summary>
    /// Authored cactus position. SetObject uses it while flag 69 is not set; otherwise the cactus
    /// sits at y 1.045, which is MoveSaboten's target.
    /// </summary>
    private Vector3 m_SabotenPosBK;

    // yo_tenbin_coio
    private GameObject[] m_TenbinCoinObj = new GameObject[3];

    // yo_tenbin_ude
    private GameObject m_TenbinUdeObj;

    // yo_tenbin_sara_L
    private GameObject m_TenbinSaraLObj;

    // yo_tenbin_sara_R
    private GameObject m_TenbinSaraRObj;

    // ka_kunai
    private GameObject m_KunaiObj;

    // ka_marble_sonotabidama_box
    private GameObject m_SonotaBidamaBoxObj;

    // ka_marble_haguruma
    private GameObject m_MarbleHagurumaObj;

    // ka_marble_kaiten
    private GameObject m_MarbleKaitenObj;

    // ka_marble_kaiten2
    private GameObject m_MarbleKaiten2Obj;

    // ka_marble_kaiten3
    private GameObject m_MarbleKaiten3Obj;

    // ka_marble_riftGRP
    private GameObject m_RiftGRPObj;
    /// <summary>
    /// Authored position of the rift group. DeleteMarbleRift snaps the group back here every time
    /// it clears the rifts.
    /// </summary>
    private Vector3 m_RiftGRPPosBK;

    // MarbleCheckPoint
    private GameObject m_MarbleCheckPointObj;
    // ka_marble_stop_plate
    private GameObject m_MarbleStopPlateObj;
    /// <summary>
    /// Authored stop plate position. SetObject keeps it unless flags 15 and 41 are both set; in
    /// that case only y changes to 0.79.
    /// </summary>
    private Vector3 m_MarbleStopPlatePosBK;
    /// <summary>
    /// Set in CoCheckHagurumaGimmic from flag 41, but only when flag 25 is set.
    /// CoKidoCoffeeKarakuri reads it to choose screen 732 over 901. InitProc does not reset it.
    /// </summary>
    private bool m_OnMarbleRendo;

    // bidamaCha
    private GameObject m_BidamaChaObj;
    // bidamaShiro
    private GameObject m_BidamaShiroObj;
    // bidamaAka
    private GameObject m_BidamaAkaObj;
    // bidamaKiro
    private GameObject m_BidamaKiroObj;
    /// <summary>
    /// Authored positions of the four other Bidama objects. SetObject puts them back here when flag
    /// 51 is not set.
    /// </summary>
    private Vector3 m_BidamaChaPosBK;
    private Vector3 m_BidamaShiroPosBK;
    private Vector3 m_BidamaAkaPosBK;
    private Vector3 m_BidamaKiroPosBK;

    // yo_pot_shiro
    private GameObject[] m_PotObj = new GameObject[5];

    // set_item_gacha_handle
    private GameObject m_GachaHandleObj;

    // wa_hiraki_tana_hiraki
    private GameObject m_WaTanaHirakiObj;
    private Vector3 m_WaTanaHirakiPosBK;

    // wa_shikake_hako_button2
    private GameObject m_WaShikakeHakoButton2Obj;

    // wa_shikake_hako_button3
    private GameObject m_WaShikakeHakoButton3Obj;

    // wa_shikake_hako_hikidashi
    private GameObject m_WaShikakeHakoHikidashiObj;
    private Vector3 m_WaShikakeHakoHikidashiPosBK;

    // use_item_lastkey
    private GameObject m_UseLastKeyObj;

    // wa_door_hiraki
    private GameObject m_WaDoorHirakiObj;

    // wa_door_shikake_button
    private GameObject m_WaDoorShikakeButtonObj;

    // wa_door_shikake_buttonGRP
    private GameObject m_WaDoorShikakeButtonGRPObj;

    // wa_door
    private GameObject m_WaDoorObj;

    // ka_gachagacha_lamp1
    private Renderer m_GachaGachaLamp1Renderer;

    // ka_gachagacha_lamp2
    private Renderer m_GachaGachaLamp2Renderer;

    // ka_gachagacha_lamp3
    private Renderer m_GachaGachaLamp3Renderer;

    // yo_amida_suji
    private GameObject m_AmidaSujiObj;
    private Vector3 m_AmidaSujiPosBK;

    // LockSlidePic
    private bool m_OnLockSlidePic;

    public static bool m_OnBackScreen209;

    /// <summary>
    /// Indexed by the values in shikakeDial4Pass, so each value must be 0 to 3. Each step turns the
    /// object 90 degrees about y. For example, the values {1,0,2,3} give 90, 0, 180 and 270
    /// degrees.
    /// </summary>
    private readonly Vector3[] m_CounterIsuRotate = new Vector3[] {
		new Vector3(0,0,0),
		new Vector3(0,90,0),
		new Vector3(0,180,0),
		new Vector3(0,270,0)};

    /// <summary>
    /// Indexed by shikakePacknPass values 0 to 3, giving x angles of 0, -25, -50 and -25. Values 1
    /// and 3 produce the same pose.
    /// </summary>
    private readonly Vector3[] m_PacknKakudo = new Vector3[]
    {
		new Vector3(0,0,0),new Vector3(-25,0,0),new Vector3(-50,0,0),new Vector3(-25,0,0)
    };

    /// <summary>
    /// Beam rotation indexed by tenbinCoinCount, which must be 0 to 3. The beam starts at -15
    /// degrees on z with no coins and rises 5 degrees per coin until it is level at three coins.
    /// </summary>
    private readonly Vector3[] m_TenbinUde = new Vector3[] {
        new Vector3(0,0,-15),
        new Vector3(0,0,-10),
        new Vector3(0,0,-5),
        new Vector3(0,0,0) };

    /// <summary>
    /// Right pan position per coin count. Its y falls from 1.4206 to 1.35165 as coins are added,
    /// meeting the left pan at count 3.
    /// </summary>
    private readonly Vector3[] m_TenbinMigi = new Vector3[] {
        new Vector3(-8.6046f,1.4206f,-2.89129f),
        new Vector3(-8.603f,1.3975f,-2.89129f),
        new Vector3(-8.6064f,1.3743f,-2.89129f),
        new Vector3(-8.60133f,1.35165f,-2.89129f) };
    /// <summary>
    /// Left pan position per coin count. Its y rises from 1.285 to 1.35165, the mirror of
    /// m_TenbinMigi, so both pans sit level at count 3.
    /// </summary>
    private readonly Vector3[] m_TenbinHidari = new Vector3[]
    {
        new Vector3(-8.103f,1.285f,-2.89129f),
        new Vector3(-8.0927f,1.3064f,-2.89129f),
        new Vector3(-8.0862f,1.3281f,-2.89129f),
        new Vector3(-8.08281f,1.35165f,-2.89129f)
    };

    /// <summary>
    /// Five z positions, one per potAngo slot. SetGoalBidama puts the colour stored in potAngo[i]
    /// at m_BidamaPosZ[i], all at the same x and y.
    /// </summary>
    private readonly float[] m_BidamaPosZ = new float[]
    {
		-7.6051f,-7.52835f,-7.451973f,-7.3709f,-7.2897f
	};

    /// <summary>
    /// Five pot slots along z, about 0.3037 apart. SetObject moves pot number potAngo[i] (or
    /// shikakeNarabikae5Pass[i]) to slot i.
    /// </summary>
    private readonly Vector3[] m_PotPos = new Vector3[] {
		new Vector3(-11.9275f,1.2f,-0.61571f),
		new Vector3(-11.9275f,1.2f,-0.31203f),
		new Vector3(-11.9275f,1.2f,-0.00836f),
		new Vector3(-11.9275f,1.2f,0.29531f),
		new Vector3(-11.9275f,1.2f,0.59899f)
	};

    /// <summary>
    /// Lamp colours for the three ka_gachagacha lamps. Red is used while the matching flag (77, 78
    /// or 79) is clear, green once it is set, and each colour has a matching emission.
    /// </summary>
    private readonly Color32 GACHA_LAMP_RED = new Color32(255,56,56,255);
    private readonly Color GACHA_LAMP_RED_EMISSION = new Color(0.45f,0,0);
    private readonly Color32 GACHA_LAMP_GREEN = new Color32(56,255,91,255);
    private readonly Color GACHA_LAMP_GREEN_EMISSION = new Color(0,0.45f,0);

    /// <summary>
    /// Emission colours written to the _EmissionColor of the kido, coffee and shomei switch lamps.
    /// </summary>
    private readonly Color LAMP_OFF_COLOR = new Color(0.0325f,0.147f,0.0173f);
    private readonly Color LAMP_ON_COLOR = new Color(0.1821f,1,0.0735f);

    /// <summary>
    /// Inspector entry pairing an eventInfo flag number with an object that is shown while that
    /// flag is set.
    /// </summary>
    [System.Serializable]
    public class SetItemInfo
    {
        /// <summary>
        /// Index into ApplicationController.eventInfo. SetItem treats 0 as an empty entry and skips
        /// it.
        /// </summary>
        public int eventNo;
        public GameObject setItemObj;

    }
    /// <summary>
    /// Filled in the Inspector; the single-element initial array is replaced there. SetItem,
    /// DispSetItemObj and UnDispSetItemObj all walk it, and an entry with a nonzero eventNo needs a
    /// non-null setItemObj.
    /// </summary>
    public SetItemInfo[] setItemInfo = new SetItemInfo[1];

    // Awake
    private void Awake()
    {
        // Clears the rift and switch-busy flags before any lookup so Update cannot spawn rifts
        // during startup.
        InitProc();
        // Turns off the BakeNoTokiDakeActive child when play starts.
        gameObject.transform.Find("BakeNoTokiDakeActive").gameObject.SetActive(false);

        // Every lookup below goes through Transform.Find on a fixed path and then reads
        // .gameObject. If a path is renamed in the scene, Find returns null and Awake throws,
        // leaving the later fields unset.
        m_SetItemHakoPartsObj = gameObject.transform.Find("Yoshitsu/yo_hako_futa/set_item_hako_parts").gameObject;
        m_SetItemFuneObj = gameObject.transform.Find("Yoshitsu/set_item_fune").gameObject;
        m_Fune1Obj = gameObject.transform.Find("Yoshitsu/yo_fune1").gameObject;
        m_Fune2Obj = gameObject.transform.Find("Yoshitsu/yo_fune2").gameObject;
        m_Fune4Obj = gameObject.transform.Find("Yoshitsu/yo_fune4").gameObject;
        m_FuneDaiLockBarLObj = gameObject.transform.Find("Yoshitsu/yo_fune_dai_lockBarL").gameObject;
        m_FuneDaiLockBarRObj = gameObject.transform.Find("Yoshitsu/yo_fune_dai_lockBarR").gameObject;
        m_SetItemKeyShojiObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraR/set_item_key_shoji").gameObject;
        m_ShojiTobiraRObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraR").gameObject;
        m_ShojiTobiraLObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraL").gameObject;
        m_YoTanaAObj = gameObject.transform.Find("Yoshitsu/yo_tanaA").gameObject;
        m_CounterIsuObj[0] = gameObject.transform.Find("Yoshitsu/yo_counter_isu/yo_counter_isu1").gameObject;
        m_CounterIsuObj[1] = gameObject.transform.Find("Yoshitsu/yo_counter_isu/yo_counter_isu2").gameObject;
        m_CounterIsuObj[2] = gameObject.transform.Find("Yoshitsu/yo_counter_isu/yo_counter_isu3").gameObject;
        m_CounterIsuObj[3] = gameObject.transform.Find("Yoshitsu/yo_counter_isu/yo_counter_isu4").gameObject;
        m_UseItemKey2Obj = gameObject.transform.Find("KarakuriBeya/use_item_key2").gameObject;
        m_DengenBoxFutaLockObj = gameObject.transform.Find("KarakuriBeya/ka_dengenBox_futa/ka_dengenBox_futa/ka_dengenBox_futa_lock").gameObject;
        m_DengenBoxFutaObj = gameObject.transform.Find("KarakuriBeya/ka_dengenBox_futa/ka_dengenBox_futa").gameObject;
        m_SlidePicLeverObj = gameObject.transform.Find("Washitsu/wa_slide_pic_lever").gameObject;
        // Builds child names from a 1-based counter: i = 0 looks for
        // "Washitsu/wa_slide_pic/wa_slide_pic1", and i = 19 looks for wa_slide_pic20.
        for (int i = 0; i < m_SlidePicObj.Length; i++)
        {
            string NO = (i + 1).ToString();
            string objName = "Washitsu/wa_slide_pic/wa_slide_pic" + NO;
            m_SlidePicObj[i] = gameObject.transform.Find(objName).gameObject;
        }
        m_HagurumaMatoObj = gameObject.transform.Find("KarakuriBeya/ka_haguruma_mato").gameObject;
        // PosBK values are captured in Awake, before SetObject moves anything, so they hold the
        // authored scene poses that every restore returns to.
        m_HagurumaMatoPosBK = m_HagurumaMatoObj.transform.localPosition;
        m_HagurumaSho2Obj = gameObject.transform.Find("KarakuriBeya/ka_haguruma_sho2").gameObject;
        m_HagurumaObj[0] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_dai1").gameObject;
        m_HagurumaObj[1] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_dai2").gameObject;
        m_HagurumaObj[2] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_chu1").gameObject;
        m_HagurumaObj[3] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_chu2").gameObject;
        m_HagurumaObj[4] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_chu3").gameObject;
        m_HagurumaObj[5] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_chu4").gameObject;
        m_HagurumaObj[6] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_chu5").gameObject;
        m_HagurumaObj[7] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_chu6").gameObject;
        m_HagurumaObj[8] = gameObject.transform.Find("KarakuriBeya/ka_haguruma_sho1").gameObject;
        m_JewelBoxFutaObj = gameObject.transform.Find("KarakuriBeya/ka_jewelBox_futa").gameObject;
        m_ShomeiSwitchFutaObj = gameObject.transform.Find("Yoshitsu/shomei_switch_futa").gameObject;
        m_ShomeiSwitchObj = gameObject.transform.Find("Yoshitsu/shomei_switch/shomei_switch").gameObject;
        m_ShomeiSwitchBlueObj = gameObject.transform.Find("Yoshitsu/shomei_switch/shomei_switch_blue").gameObject;
        m_ShomeiSwitchYellowObj = gameObject.transform.Find("Yoshitsu/shomei_switch/shomei_switch_yellow").gameObject;
        m_ShomeiSwitchRedObj = gameObject.transform.Find("Yoshitsu/shomei_switch/shomei_switch_red").gameObject;
        // The lamp renderers are children of the switch objects found just above, so those objects
        // must be assigned first.
        m_ShomeiSwitchRenderer = m_ShomeiSwitchObj.transform.Find("shomei_switch_light").gameObject.GetComponent<Renderer>();
        m_ShomeiSwitchBlueRenderer = m_ShomeiSwitchBlueObj.transform.Find("shomei_switch_blue_light").gameObject.GetComponent<Renderer>();
        m_ShomeiSwitchYellowRenderer = m_ShomeiSwitchYellowObj.transform.Find("shomei_switch_yellow_light").gameObject.GetComponent<Renderer>();
        m_ShomeiSwitchRedRenderer = m_ShomeiSwitchRedObj.transform.Find("shomei_switch_red_light").gameObject.GetComponent<Renderer>();
        m_ShojiKamiObj = gameObject.transform.Find("Washitsu/wa_shojiKami").gameObject;
        m_ShojiKamiDarkObj = gameObject.transform.Find("Washitsu/wa_shojiKamiDark").gameObject;
        m_ShojiKamiLObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraL/wa_shoji_tobiraL_kami").gameObject;
        m_ShojiKamiLDarkObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraL/wa_shoji_tobiraL_kamiDark").gameObject;
        m_ShojiKamiRObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraR/wa_shoji_tobiraR_kami").gameObject;
        m_ShojiKamiRDarkObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraR/wa_shoji_tobiraR_kamiDark").gameObject;
        m_ShojiKamiKaeruObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraL/wa_shoji_kami_kaeru").gameObject;
        m_ShojiHintDenkiStandObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraR/wa_shoji_hint_denkiStand").gameObject;
        m_ShojiHintObj = gameObject.transform.Find("Washitsu/wa_shoji_hint").gameObject;
        m_ShojiHintLObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraL/wa_shoji_hintL").gameObject;
        m_ShojiHintRObj = gameObject.transform.Find("Washitsu/wa_shoji_tobiraR/wa_shoji_hintR").gameObject;
        m_DarkLightPlateObj = gameObject.transform.Find("darkLight_plate").gameObject;
        m_DarkLightShomeiSwitchObj = gameObject.transform.Find("darkLight_shomeiSwitch").gameObject;
        m_KaeruHaraObj = gameObject.transform.Find("Washitsu/wa_kaeru_hara").gameObject;
        m_KaeruTeLockObj = gameObject.transform.Find("Washitsu/Bake/wa_kaeru_te_lock").gameObject;
        m_KaeruTeUnLockObj = gameObject.transform.Find("Washitsu/Bake/wa_kaeru_te_unlock").gameObject;
        m_KaeruTeObj = gameObject.transform.Find("Washitsu/wa_kaeru_te").gameObject;
        m_SofaCusionObj = gameObject.transform.Find("Yoshitsu/yo_sofa_cusion_one").gameObject;
        m_SofaCusionPosBK = m_SofaCusionObj.transform.localPosition;
        // The cushion flag is static and outlives this component. Resetting it here keeps a new
        // scene from inheriting a moved cushion state.
        m_OnMoveSofaCusion = false;
        m_WashitsuHakoFutaObj = gameObject.transform.Find("Washitsu/wa_hako_futa").gameObject;
        m_SetHagurumaObj = gameObject.transform.Find("KarakuriBeya/set_item_haguruma").gameObject;
        m_HagurumaSho3Obj = gameObject.transform.Find("KarakuriBeya/ka_haguruma_sho3").gameObject;
        m_KidoLampRenderer = gameObject.transform.Find("KarakuriBeya/ka_sosaban_kidoLamp").gameObject.GetComponent<Renderer>();
        m_CoffeeLampRenderer = gameObject.transform.Find("KarakuriBeya/ka_sosaban_coffeeLamp").gameObject.GetComponent<Renderer>();
        m_CoffeeHagurumaObj = gameObject.transform.Find("KarakuriBeya/ka_coffee_haguruma").gameObject;
        m_SetCoffeeMameObj = gameObject.transform.Find("KarakuriBeya/ka_sosaban_shooterPlate/set_item_coffee_mame").gameObject;
        m_SosabanShooterPlateObj = gameObject.transform.Find("KarakuriBeya/ka_sosaban_shooterPlate").gameObject;
        m_SosabanShooterPlatePosBK = m_SosabanShooterPlateObj.transform.localPosition;
        m_RoboGetCoffeeMameObj = gameObject.transform.Find("KarakuriBeya/ka_shooterMamePlate/roboGet_coffee_mame").gameObject;
        m_RoboGetCoffeeMamePosBK = m_RoboGetCoffeeMameObj.transform.localPosition;
        m_RoboGetCoffeeMameRotateBK = m_RoboGetCoffeeMameObj.transform.localRotation;
        m_ShooterMamePlateObj = gameObject.transform.Find("KarakuriBeya/ka_shooterMamePlate").gameObject;
        m_ShooterMamePlatePosBK = m_ShooterMamePlateObj.transform.localPosition;
        m_ConveyorBeltObj = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt").gameObject;
        m_ConveyorBeltPosBK = m_ConveyorBeltObj.transform.localPosition;
        m_BeltCoffeeDriperObj[0] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffeeDriper1").gameObject;
        m_BeltCoffeeDriperObj[1] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffeeDriper2").gameObject;
        m_BeltCoffeeDriperObj[2] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffeeDriper3").gameObject;
        m_BeltCoffeeDriperObj[3] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffeeDriper4").gameObject;
        // These loops run after all four objects are found and copy each one's belt-relative
        // position into the matching backup slot.
        for (int j = 0; j < m_BeltCoffeeDriperPosBK.Length; j++)
        {
            m_BeltCoffeeDriperPosBK[j] = m_BeltCoffeeDriperObj[j].transform.localPosition;
        }
        m_BeltCoffeeCupObj[0] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffee_cap1").gameObject;
        m_BeltCoffeeCupObj[1] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffee_cap2").gameObject;
        m_BeltCoffeeCupObj[2] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffee_cap3").gameObject;
        m_BeltCoffeeCupObj[3] = gameObject.transform.Find("KarakuriBeya/ka_conveyor_belt/belt_coffee_cap4").gameObject;
        for (int k = 0; k < m_BeltCoffeeCupPosBK.Length; k++)
        {
            m_BeltCoffeeCupPosBK[k] = m_BeltCoffeeCupObj[k].transform.localPosition;
        }
        m_SlideTableObj = gameObject.transform.Find("KarakuriBeya/ka_slideTable").gameObject;
        m_SlideTablePosBK = m_SlideTableObj.transform.localPosition;
        m_SlidePicNejiObj = gameObject.transform.Find("Washitsu/wa_slide_pic_neji").gameObject;
        m_PacknAtamaObj[0] = gameObject.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama1").gameObject;
        m_PacknAtamaObj[1] = gameObject.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama2").gameObject;
        m_PacknAtamaObj[2] = gameObject.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama3").gameObject;
        m_PacknAtamaObj[3] = gameObject.transform.Find("Washitsu/wa_packn_atama/wa_packn_atama4").gameObject;
        m_PacknUdeObj[0] = gameObject.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude1").gameObject;
        m_PacknUdeObj[1] = gameObject.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude2").gameObject;
        m_PacknUdeObj[2] = gameObject.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude3").gameObject;
        m_PacknUdeObj[3] = gameObject.transform.Find("Washitsu/wa_packn_ude/wa_packn_ude4").gameObject;
        m_WashitsuPacknHakoFutaObj = gameObject.transform.Find("Washitsu/wa_packn_hako_futa").gameObject;
        m_SabotenObj = gameObject.transform.Find("KarakuriBeya/ka_saboten").gameObject;
        m_SabotenPosBK = m_SabotenObj.transform.localPosition;
        m_TenbinCoinObj[0] = gameObject.transform.Find("Yoshitsu/yo_tenbin_saraR/set_item_coin1").gameObject;
        m_TenbinCoinObj[1] = gameObject.transform.Find("Yoshitsu/yo_tenbin_saraR/set_item_coin2").gameObject;
        m_TenbinCoinObj[2] = gameObject.transform.Find("Yoshitsu/yo_tenbin_saraR/set_item_coin3").gameObject;
        m_TenbinUdeObj = gameObject.transform.Find("Yoshitsu/yo_tenbin_ude").gameObject;
        m_TenbinSaraLObj = gameObject.transform.Find("Yoshitsu/yo_tenbin_saraL").gameObject;
        m_TenbinSaraRObj = gameObject.transform.Find("Yoshitsu/yo_tenbin_saraR").gameObject;
        m_KunaiObj = gameObject.transform.Find("KarakuriBeya/ka_haguruma_mato/set_item_kunai").gameObject;
        m_SonotaBidamaBoxObj = gameObject.transform.Find("KarakuriBeya/ka_marble_sonotabidama_box").gameObject;
        m_MarbleHagurumaObj = gameObject.transform.Find("KarakuriBeya/ka_marble_haguruma").gameObject;
        m_MarbleKaitenObj = gameObject.transform.Find("KarakuriBeya/ka_marble_kaiten").gameObject;
        m_MarbleKaiten2Obj = gameObject.transform.Find("KarakuriBeya/ka_marble_kaiten2").gameObject;
        m_MarbleKaiten3Obj = gameObject.transform.Find("KarakuriBeya/ka_marble_kaiten3").gameObject;
        m_RiftGRPObj = gameObject.transform.Find("KarakuriBeya/ka_marble_riftGRP").gameObject;
        m_RiftGRPPosBK = m_RiftGRPObj.transform.localPosition;
        m_MarbleCheckPointObj = gameObject.transform.Find("KarakuriBeya/MarbleCollider/MarbleCheckPoint").gameObject;
        m_MarbleStopPlateObj = gameObject.transform.Find("KarakuriBeya/ka_marble_stop_plate").gameObject;
        m_MarbleStopPlatePosBK = m_MarbleStopPlateObj.transform.localPosition;
        m_BidamaChaObj = gameObject.transform.Find("bidamaCha").gameObject;
        m_BidamaShiroObj = gameObject.transform.Find("bidamaShiro").gameObject;
        m_BidamaAkaObj = gameObject.transform.Find("bidamaAka").gameObject;
        m_BidamaKiroObj = gameObject.transform.Find("bidamaKiro").gameObject;
        m_BidamaChaPosBK = m_BidamaChaObj.transform.localPosition;
        m_BidamaShiroPosBK = m_BidamaShiroObj.transform.localPosition;
        m_BidamaAkaPosBK = m_BidamaAkaObj.transform.localPosition;
        m_BidamaKiroPosBK = m_BidamaKiroObj.transform.localPosition;
        m_PotObj[0] = gameObject.transform.Find("Yoshitsu/yo_pot_shiro").gameObject;
        m_PotObj[1] = gameObject.transform.Find("Yoshitsu/yo_pot_cha").gameObject;
        m_PotObj[2] = gameObject.transform.Find("Yoshitsu/yo_pot_kiro").gameObject;
        m_PotObj[3] = gameObject.transform.Find("Yoshitsu/yo_pot_ao").gameObject;
        m_PotObj[4] = gameObject.transform.Find("Yoshitsu/yo_pot_aka").gameObject;
        m_GachaHandleObj = gameObject.transform.Find("KarakuriBeya/set_item_gacha_handle").gameObject;
        m_WaTanaHirakiObj = gameObject.transform.Find("Washitsu/wa_hiraki_tana_hiraki").gameObject;
        m_WaTanaHirakiPosBK = m_WaTanaHirakiObj.transform.localPosition;
        m_WaShikakeHakoButton2Obj = gameObject.transform.Find("Washitsu/wa_shikake_hako_button2").gameObject;
        m_WaShikakeHakoButton3Obj = gameObject.transform.Find("Washitsu/wa_shikake_hako_button3").gameObject;
        m_WaShikakeHakoHikidashiObj = gameObject.transform.Find("Washitsu/wa_shikake_hako_hikidashi").gameObject;
        m_WaShikakeHakoHikidashiPosBK = m_WaShikakeHakoHikidashiObj.transform.localPosition;
        m_UseLastKeyObj = gameObject.transform.Find("Washitsu/use_item_lastkey").gameObject;
        m_WaDoorHirakiObj = gameObject.transform.Find("Washitsu/wa_door/wa_door_hiraki").gameObject;
        m_WaDoorShikakeButtonObj = gameObject.transform.Find("Washitsu/wa_door/wa_door_shikake_button").gameObject;
        m_WaDoorShikakeButtonGRPObj = gameObject.transform.Find("Washitsu/wa_door/wa_door_shikake_buttonGRP").gameObject;
        m_WaDoorObj = gameObject.transform.Find("Washitsu/wa_door").gameObject;
        m_GachaGachaLamp1Renderer = gameObject.transform.Find("KarakuriBeya/ka_gachagacha_lamp1").gameObject.GetComponent<Renderer>();
        m_GachaGachaLamp2Renderer = gameObject.transform.Find("KarakuriBeya/ka_gachagacha_lamp2").gameObject.GetComponent<Renderer>();
        m_GachaGachaLamp3Renderer = gameObject.transform.Find("KarakuriBeya/ka_gachagacha_lamp3").gameObject.GetComponent<Renderer>();
        m_AmidaSujiObj = gameObject.transform.Find("Yoshitsu/yo_amida_suji").gameObject;
        m_AmidaSujiPosBK = m_AmidaSujiObj.transform.localPosition;
    }

    // SetRoom
    private void SetRoom()
    {
        // Asks the ApplicationController object to reset its unsaved data before the restore reads
        // the static progress arrays.
        GameObject appCtrl = GameObject.FindWithTag("ApplicationController");
        appCtrl.SendMessage("NoSaveGameDataInit");

        // Order matters: SetItem shows pickup and placed items, DeleteEffect returns pooled
        // effects, the drawer and door-like objects reinitialise, and SetObject restores every
        // other pose from the flags last.
        InitProc();
        SetItem();
        DeleteEffect();
        SetHikidashiObject();
        SetHirakiObject();
        SetObject();
    }

    // DeleteEffect
    private void DeleteEffect()
    {
        // Effects tagged EFFFire are returned to the PoolManager pool named "Effect" rather than
        // destroyed, so every such object must have been spawned from that pool.
        GameObject[] effObj = GameObject.FindGameObjectsWithTag("EFFFire");
        for (int i = 0; i < effObj.Length; i++)
        {
            PoolManager.Pools["Effect"].Despawn(effObj[i].transform);
        }
    }

    // SetHikidashiObject
    private void SetHikidashiObject()
    {
        GameObject[] hikidashiObj1 = GameObject.FindGameObjectsWithTag("Hikidashi1");
        for (int i = 0; i < hikidashiObj1.Length; i++)
        {
            hikidashiObj1[i].SendMessage("SetInitProc");
        }

        GameObject[] hikidashiObj2 = GameObject.FindGameObjectsWithTag("Hikidashi2");
        for (int i = 0; i < hikidashiObj2.Length; i++)
        {
            hikidashiObj2[i].SendMessage("SetInitProc");
        }

        GameObject[] hikidashiObj3 = GameObject.FindGameObjectsWithTag("Hikidashi3");
        for (int i = 0; i < hikidashiObj3.Length; i++)
        {
            hikidashiObj3[i].SendMessage("SetInitProc");
        }

        GameObject[] hikidashiObj4 = GameObject.FindGameObjectsWithTag("Hikidashi4");
        for (int i = 0; i < hikidashiObj4.Length; i++)
        {
            hikidashiObj4[i].SendMessage("SetInitProc");
        }
    }

    // SetHirakiObject
    private void SetHirakiObject()
    {
        GameObject[] hirakiObj1 = GameObject.FindGameObjectsWithTag("Hiraki1");
        for (int i = 0; i < hirakiObj1.Length; i++)
        {
            hirakiObj1[i].SendMessage("SetInitProc");
        }

        GameObject[] hirakiObj2 = GameObject.FindGameObjectsWithTag("Hiraki2");
        for (int i = 0; i < hirakiObj2.Length; i++)
        {
            hirakiObj2[i].SendMessage("SetInitProc");
        }

        GameObject[] hirakiObj3 = GameObject.FindGameObjectsWithTag("Hiraki3");
        for (int i = 0; i < hirakiObj3.Length; i++)
        {
            hirakiObj3[i].SendMessage("SetInitProc");
        }

        GameObject[] hirakiObj4 = GameObject.FindGameObjectsWithTag("Hiraki4");
        for (int i = 0; i < hirakiObj4.Length; i++)
        {
            hirakiObj4[i].SendMessage("SetInitProc");
        }

        GameObject[] hirakiObj5 = GameObject.FindGameObjectsWithTag("Hiraki5");
        for (int i = 0; i < hirakiObj5.Length; i++)
        {
            hirakiObj5[i].SendMessage("SetInitProc");
        }
    }

    // SetObject
    private void SetObject()
    {
        // Flag 52 leaves the box tilted at -15 degrees on x, the pose MoveSonotaBidamaBox tweens
        // to. Otherwise the box rests at 10 degrees.
        if(ApplicationController.eventInfo[52])
        {
            m_SonotaBidamaBoxObj.transform.localRotation = Quaternion.Euler(new Vector3(-15,0,0));
        }
        else
        {
            m_SonotaBidamaBoxObj.transform.localRotation = Quaternion.Euler(new Vector3(10,0,0));
        }

        // The check point starts hidden on every restore. SetActiveMarbleCheckPoint shows it, and
        // CheckPotAngo hides it again.
        m_MarbleCheckPointObj.SetActive(false);
        // The plate is lowered to y 0.79, MoveMarbleStopPlate's target, only when flags 15 and 41
        // are both set.
        if(ApplicationController.eventInfo[15] && ApplicationController.eventInfo[41])
        {
            Vector3 pos = m_MarbleStopPlatePosBK;
            pos.y = 0.79f;
            m_MarbleStopPlateObj.transform.localPosition = pos;
        }
        else
        {
            m_MarbleStopPlateObj.transform.localPosition = m_MarbleStopPlatePosBK;
        }
        // Removes earlier copies before a new one is made. Destroy takes effect at the end of the
        // frame, so the old objects still exist until then.
        GameObject[] delBidamaObj = GameObject.FindGameObjectsWithTag("bidama");
        for (int i = 0; i < delBidamaObj.Length; i++)
        {
            Destroy(delBidamaObj[i]);
        }
        // Flag 51 restores the solved arrangement: a new instance is made, and every colour is
        // moved to its saved slot by SetGoalBidama.
        if (ApplicationController.eventInfo[51])
        {
            m_BidamaObj = Instantiate(m_BidamaPrefab);

            // With flag 51 set but no saved order (flag 53 clear), a fixed order AKA, KIRO, AO,
            // SHIRO, CHA is written and saved together with flag 53. Later reloads take the saved
            // order instead.
            if(!ApplicationController.eventInfo[53])
            {
                
                ApplicationController.potAngo[0] = Const.BidamaColor.AKA;
                ApplicationController.potAngo[1] = Const.BidamaColor.KIRO;
                ApplicationController.potAngo[2] = Const.BidamaColor.AO;
                ApplicationController.potAngo[3] = Const.BidamaColor.SHIRO;
                ApplicationController.potAngo[4] = Const.BidamaColor.CHA;
                SavePotAngo();
                ApplicationController.SaveEventInfoProc(53);
            }
            
            // For example, with the default order AO sits at index 2, so m_BidamaObj goes to z
            // -7.451973.
            SetGoalBidama();
        }
        else
        {
            // Without flag 51, flag 49 alone recreates the instance at its start position. The
            // other four objects always go back to their authored positions.
            if(ApplicationController.eventInfo[49])
            {
                m_BidamaObj = Instantiate(m_BidamaPrefab);
                m_BidamaObj.transform.localPosition = new Vector3(-12.49103f,0.8979679f,-10.8142f);
            }
            // Bidama Sippai
            m_BidamaChaObj.transform.localPosition = m_BidamaChaPosBK;
            m_BidamaShiroObj.transform.localPosition = m_BidamaShiroPosBK;
            m_BidamaAkaObj.transform.localPosition = m_BidamaAkaPosBK;
            m_BidamaKiroObj.transform.localPosition = m_BidamaKiroPosBK;
        }
        // Each Robo object is disabled and re-enabled so its components rerun their enable logic.
        // Robo1 and Robo4 also receive SetInitRobo. FindWithTag only finds active objects, so
        // these must be active when SetObject runs.
        GameObject setRobo1 = GameObject.FindWithTag("Robo1").gameObject;
        setRobo1.SetActive(false);
        setRobo1.SetActive(true);
        setRobo1.SendMessage("SetInitRobo");
        GameObject setRobo2 = GameObject.FindWithTag("Robo2").gameObject;
        setRobo2.SetActive(false);
        setRobo2.SetActive(true);
        GameObject setRobo3 = GameObject.FindWithTag("Robo3").gameObject;
        setRobo3.SetActive(false);
        setRobo3.SetActive(true);
        GameObject setRobo4 = GameObject.FindWithTag("Robo4").gameObject;
        setRobo4.SetActive(false);
        setRobo4.SetActive(true);
        setRobo4.SendMessage("SetInitRobo");

        // Hako Parts Set
        m_SetItemHakoPartsObj.SetActive(ApplicationController.eventInfo[4]);

        // Fune Set
        m_Fune1Obj.transform.localRotation = Quaternion.identity;
        // All four rotations are cleared before the flag checks, so a state left over from an
        // earlier play does not remain.
        m_Fune2Obj.transform.localRotation = Quaternion.identity;
        m_SetItemFuneObj.transform.localRotation = Quaternion.identity;
        m_Fune4Obj.transform.localRotation = Quaternion.identity;
        m_SetItemFuneObj.SetActive(ApplicationController.eventInfo[6]);
        // Flag 12 turns yo_fune2 and set_item_fune 180 degrees about y.
        if (ApplicationController.eventInfo[12])
        {
            m_Fune2Obj.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
            m_SetItemFuneObj.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
        }
        // A lock bar at y 1.37 is the unlocked pose, the same y UnLockFuneDaiLockBarL and
        // UnLockFuneDaiLockBarR tween to, and 1.3839 is locked. The left bar follows flag 6 and
        // the right bar follows flag 12.
        if(ApplicationController.eventInfo[6])
        {
            m_FuneDaiLockBarLObj.transform.localPosition = new Vector3(-12.1151f,1.37f,2.562f);
        }
        else
        {
            m_FuneDaiLockBarLObj.transform.localPosition = new Vector3(-12.1151f,1.3839f,2.562f);
        }

        if (ApplicationController.eventInfo[12])
        {
            m_FuneDaiLockBarRObj.transform.localPosition = new Vector3(-12.1151f,1.37f,2.7522f);
        }
        else
        {
            m_FuneDaiLockBarRObj.transform.localPosition = new Vector3(-12.1151f,1.3839f,2.7522f);
        }

        // Shoji Key Set
        m_SetItemKeyShojiObj.SetActive(ApplicationController.eventInfo[8]);
        // The shoji doors follow the saved open flag rather than an event flag, using the same
        // ±0.88 z offsets as OpenShoji.
        SetShoji(ApplicationController.m_OnOpenShoji);

        // TanaA
        if(ApplicationController.eventInfo[10])
        {
            // Flag 10 puts the shelf at x -5.4, the end point of MoveTanaA.
            m_YoTanaAObj.transform.localPosition = new Vector3(-5.4f,0.9278f,-3.7988f);
        }
        else
        {
            m_YoTanaAObj.transform.localPosition = new Vector3(-6.4758f,0.9278f,-3.7988f);
        }

        // After flag 10 the four objects take the fixed rotations 270, 0, 180 and 270, which are
        // entries 3, 0, 2 and 3 of m_CounterIsuRotate. Before that flag they follow the player's
        // current dial values.
        if (ApplicationController.eventInfo[10])
        {
            m_CounterIsuObj[0].transform.localRotation = Quaternion.Euler(new Vector3(0,270,0));
            m_CounterIsuObj[1].transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
            m_CounterIsuObj[2].transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
            m_CounterIsuObj[3].transform.localRotation = Quaternion.Euler(new Vector3(0,270,0));
        }
        else
        {
            for (int i = 0; i < m_CounterIsuObj.Length; i++)
            {
                // Each shikakeDial4Pass value must lie within 0 to 3, or the array index throws.
                m_CounterIsuObj[i].transform.localRotation = Quaternion.Euler(m_CounterIsuRotate[ApplicationController.shikakeDial4Pass[i]]);
            }
        }

        // UseKey2Set
        m_UseItemKey2Obj.SetActive(false);

        // Dengen Sippai
        if(ApplicationController.eventInfo[14])
        {
            // Flag 14 restores both the lock and the lid to the end poses of UnLockDengenBox and
            // OpenDengenBox, with no animation.
            m_DengenBoxFutaLockObj.transform.localRotation = Quaternion.Euler(new Vector3(-60,0,0));
            m_DengenBoxFutaObj.transform.localRotation = Quaternion.Euler(new Vector3(0,170,0));
        }
        else
        {
            m_DengenBoxFutaLockObj.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
            m_DengenBoxFutaObj.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
        }

        // Slide Pic
        SetSlidePic(ApplicationController.slidePicLever);

        // With flags 15 and 41 both set, the target is at its authored position and it,
        // ka_haguruma_sho2 and the four marble objects all receive StartKaiten.
        if(ApplicationController.eventInfo[15] && ApplicationController.eventInfo[41])
        {
            m_HagurumaMatoObj.transform.localPosition = m_HagurumaMatoPosBK;
            m_HagurumaMatoObj.SendMessage("StartKaiten");
            m_HagurumaSho2Obj.SendMessage("StartKaiten");
            m_MarbleHagurumaObj.SendMessage("StartKaiten");
            m_MarbleKaitenObj.SendMessage("StartKaiten");
            m_MarbleKaiten2Obj.SendMessage("StartKaiten");
            m_MarbleKaiten3Obj.SendMessage("StartKaiten");
        }
        else
        {
            // Flag 41 alone lowers the target to its authored position but leaves everything
            // stopped. Without flag 41 the target stays raised at y 3.24 until MoveMatoHaguruma
            // drops it.
            if (ApplicationController.eventInfo[41])
            {
                m_HagurumaMatoObj.transform.localPosition = m_HagurumaMatoPosBK;
            }
            else
            {
                m_HagurumaMatoObj.transform.localPosition = new Vector3(-10.0968f,3.24f,-12.9834f);
            }
            m_HagurumaMatoObj.SendMessage("StopKaiten");
            m_HagurumaSho2Obj.SendMessage("StopKaiten");
            m_MarbleHagurumaObj.SendMessage("StopKaiten");
            m_MarbleKaitenObj.SendMessage("StopKaiten");
            m_MarbleKaiten2Obj.SendMessage("StopKaiten");
            m_MarbleKaiten3Obj.SendMessage("StopKaiten");
        }
        // Runs in every case: it resets the rift group position and destroys leftover rifts even
        // when nothing rotates.
        DeleteMarbleRift();

        // Flag 15 sets all nine objects in m_HagurumaObj rotating. Otherwise StopHaguruma stops
        // them.
        if(ApplicationController.eventInfo[15])
        {
            for (int i = 0; i < m_HagurumaObj.Length; i++)
            {
                m_HagurumaObj[i].SendMessage("StartKaiten");
            }
        }
        else
        {
            StopHaguruma();
        }

        // Flag 25 both shows set_item_haguruma and starts it and ka_haguruma_sho3 rotating.
        m_SetHagurumaObj.SetActive(ApplicationController.eventInfo[25]);
        if(ApplicationController.eventInfo[25])
        {
            m_SetHagurumaObj.SendMessage("StartKaiten");
            m_HagurumaSho3Obj.SendMessage("StartKaiten");
        }
        else
        {
            m_HagurumaSho3Obj.SendMessage("StopKaiten");
        }

        // Jewel Box Futa
        if(ApplicationController.eventInfo[18])
        {
            // Lid and cover poses below match the end rotations of the matching Open… tweens, so a
            // reload shows the opened state at once.
            m_JewelBoxFutaObj.transform.localRotation = Quaternion.Euler(new Vector3(70,0,0));
        }
        else
        {
            m_JewelBoxFutaObj.transform.localRotation = Quaternion.identity;
        }
        // Shomei Switch Futa
        if(ApplicationController.eventInfo[45])
        {
            m_ShomeiSwitchFutaObj.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
        }
        else
        {
            m_ShomeiSwitchFutaObj.transform.localRotation = Quaternion.identity;
        }

        // Shomei
        m_ShojiKamiLObj.SetActive(true);
        // Resets the shoji papers to the lit look: the door papers are shown, and their dark
        // versions and every hint object are hidden before the lamp state is applied.
        m_ShojiKamiRObj.SetActive(true);
        m_ShojiKamiLDarkObj.SetActive(false);
        m_ShojiKamiRDarkObj.SetActive(false);
        m_ShojiKamiKaeruObj.SetActive(false);
        m_ShojiHintDenkiStandObj.SetActive(false);
        m_ShojiHintObj.SetActive(false);
        m_ShojiHintLObj.SetActive(false);
        m_ShojiHintRObj.SetActive(false);
        // Each lamp follows its saved switch flag. SetShomeiSwitchLight also shows darkLight_plate
        // whenever the main switch is off.
        SetShomeiSwitchLight(ApplicationController.m_OnWashitsuSwitch);
        SetShomeiSwitchBlueLight(ApplicationController.m_OnBlueSwitch);
        SetShomeiSwitchYellowLight(ApplicationController.m_OnYellowSwitch);
        SetShomeiSwitchRedLight(ApplicationController.m_OnRedSwitch);

        // Dark Light
        m_DarkLightPlateObj.SetActive(false);
        // Runs after the lamp restore, so both dark-light objects always end this method inactive.
        m_DarkLightShomeiSwitchObj.SetActive(false);

        // Kaeru
        if(ApplicationController.eventInfo[47])
        {
            // Flag 47 turns wa_kaeru_hara 70 degrees about z, OpenKaeruHara's target, and
            // SetActiveKaeruTe picks which hand object shows.
            m_KaeruHaraObj.transform.localRotation = Quaternion.Euler(new Vector3(0,0,70));
        }
        else
        {
            m_KaeruHaraObj.transform.localRotation = Quaternion.identity;
        }
        // Shows the locked or unlocked hand depending on flag 47. The movable hand stays hidden
        // until DispUgokasuKaeruTe runs.
        SetActiveKaeruTe();

        // Cusion
        m_SofaCusionObj.transform.localPosition = m_SofaCusionPosBK;

        // Washitsu Hako Futa
        if (ApplicationController.eventInfo[64])
        {
            m_WashitsuHakoFutaObj.transform.localRotation = Quaternion.Euler(new Vector3(90,0,0));
        }
        else
        {
            m_WashitsuHakoFutaObj.transform.localRotation = Quaternion.identity;
        }

        // Set Haguruma
        if (ApplicationController.eventInfo[25])
        {
            // Flag 25 turns the kido lamp on silently. SetKidoLamp only changes the material and
            // plays no sound.
            SetKidoLamp();
        }
        else
        {
            m_KidoLampRenderer.material.SetColor("_EmissionColor",LAMP_OFF_COLOR);
        }

        // Coffee Lamp
        if (ApplicationController.eventInfo[32])
        {
            // The material is set directly rather than through SetCoffeeLamp, so restoring the
            // lamp plays no sound.
            m_CoffeeLampRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
        }
        else
        {
            m_CoffeeLampRenderer.material.SetColor("_EmissionColor",LAMP_OFF_COLOR);
        }

        if (ApplicationController.eventInfo[25])
        {
            m_CoffeeHagurumaObj.SendMessage("StartKaiten");
        }
        else
        {
            m_CoffeeHagurumaObj.SendMessage("StopKaiten");
        }
        // The coffee mame shows only between flag 29 and flag 30: after it has been placed and
        // before CoStartCoffeeIreru hides it.
        m_SetCoffeeMameObj.SetActive(ApplicationController.eventInfo[29] && !ApplicationController.eventInfo[30]);
        
        // Both plates are snapped back to their authored positions in case a restore happens
        // mid-tween.
        m_SosabanShooterPlateObj.transform.localPosition = m_SosabanShooterPlatePosBK;
        m_ShooterMamePlateObj.transform.localPosition = m_ShooterMamePlatePosBK;

        // After flag 30, Robo1 receives SetParentMame. Otherwise roboGet_coffee_mame is reparented
        // under the plate first, so the local pose that follows is relative to that plate, and
        // then hidden.
        if (ApplicationController.eventInfo[30])
        {
            setRobo1.SendMessage("SetParentMame");
        }
        else
        {
            // Reparenting by transform.parent keeps the world pose, which is why local position,
            // rotation and scale are all rewritten afterwards.
            m_RoboGetCoffeeMameObj.transform.parent = m_ShooterMamePlateObj.transform;
            m_RoboGetCoffeeMameObj.transform.localPosition = m_RoboGetCoffeeMamePosBK;
            m_RoboGetCoffeeMameObj.transform.localRotation = m_RoboGetCoffeeMameRotateBK;
            m_RoboGetCoffeeMameObj.transform.localScale = new Vector3(1,1,1);
            m_RoboGetCoffeeMameObj.SetActive(false);
        }
        
        // Conveyor Belt
        m_ConveyorBeltObj.transform.localPosition = m_ConveyorBeltPosBK;
        // Every dripper and cup is first shown, reparented to the belt and given its authored
        // pose. Flag 30 then hides the drippers.
        for (int i = 0; i < m_BeltCoffeeDriperObj.Length; i++)
        {
            m_BeltCoffeeDriperObj[i].SetActive(true);
            m_BeltCoffeeDriperObj[i].transform.parent = m_ConveyorBeltObj.transform;
            m_BeltCoffeeDriperObj[i].transform.localPosition = m_BeltCoffeeDriperPosBK[i];
            m_BeltCoffeeDriperObj[i].transform.localRotation = Quaternion.identity;
            m_BeltCoffeeDriperObj[i].transform.localScale = new Vector3(1,1,1);
        }
        if (ApplicationController.eventInfo[30])
        {
            for (int i = 0; i < m_BeltCoffeeDriperObj.Length; i++)
            {
                m_BeltCoffeeDriperObj[i].SetActive(false);
            }
        }
        for (int i = 0; i < m_BeltCoffeeCupObj.Length; i++)
        {
            m_BeltCoffeeCupObj[i].SetActive(true);
            m_BeltCoffeeCupObj[i].transform.parent = m_ConveyorBeltObj.transform;
            m_BeltCoffeeCupObj[i].transform.localPosition = m_BeltCoffeeCupPosBK[i];
            m_BeltCoffeeCupObj[i].transform.localRotation = Quaternion.identity;
            m_BeltCoffeeCupObj[i].transform.localScale = new Vector3(1,1,1);
            // Destroys all of each cup's children, including steam copies made by SetCoffeeSteam,
            // so steam does not multiply across restores. The destruction lands at the end of the
            // frame.
            foreach (Transform child in m_BeltCoffeeCupObj[i].transform) {
                Destroy(child.gameObject);
            }
        }

        // With flag 30, flag 33 hides all cups through GetCoffee. Without flag 33, the cups move
        // onto the slide table at fixed poses and each gets new steam.
        if (ApplicationController.eventInfo[30])
        {
            if (ApplicationController.eventInfo[33])
            {
                GetCoffee();
            }
            else
            {
                // Parenting comes before the local pose, so these coordinates are relative to
                // ka_slideTable and the cups follow it when MoveSlideTable slides it.
                m_BeltCoffeeCupObj[0].transform.parent = m_SlideTableObj.transform;
                m_BeltCoffeeCupObj[0].transform.localPosition = new Vector3(0.00077f,0.05576f,0.288451f);
                m_BeltCoffeeCupObj[0].transform.localRotation = Quaternion.Euler(new Vector3(0.011f,31.57f,0));
                m_BeltCoffeeCupObj[0].transform.localScale = new Vector3(1,1,1);
                m_BeltCoffeeCupObj[1].transform.parent = m_SlideTableObj.transform;
                m_BeltCoffeeCupObj[1].transform.localPosition = new Vector3(-0.00048f,0.05576f,0.09379f);
                m_BeltCoffeeCupObj[1].transform.localRotation = Quaternion.Euler(new Vector3(-0.007f,11.106f,0));
                m_BeltCoffeeCupObj[1].transform.localScale = new Vector3(1,1,1);
                m_BeltCoffeeCupObj[2].transform.parent = m_SlideTableObj.transform;
                m_BeltCoffeeCupObj[2].transform.localPosition = new Vector3(-0.00129f,0.05576f,-0.08964f);
                m_BeltCoffeeCupObj[2].transform.localRotation = Quaternion.Euler(new Vector3(-0.007f,11.121f,0));
                m_BeltCoffeeCupObj[2].transform.localScale = new Vector3(1,1,1);
                m_BeltCoffeeCupObj[3].transform.parent = m_SlideTableObj.transform;
                m_BeltCoffeeCupObj[3].transform.localPosition = new Vector3(-0.0016f,0.05576f,-0.28457f);
                m_BeltCoffeeCupObj[3].transform.localRotation = Quaternion.Euler(new Vector3(0.011f,-31.552f,0));
                m_BeltCoffeeCupObj[3].transform.localScale = new Vector3(1,1,1);

                for (int i = 0; i < m_BeltCoffeeCupObj.Length; i++)
                {
                    SetCoffeeSteam(m_BeltCoffeeCupObj[i]);
                }
            }
        }

        // SlideTable
        if (ApplicationController.eventInfo[88])
        {
            // Flag 88 leaves the table pulled out at x -4.1034 and sets m_OnMoveSlideTable to
            // match. Once flag 88 is set, MoveSlideTable refuses to move the table.
            m_SlideTableObj.transform.localPosition = new Vector3(-4.1034f,1.08508f,-7.73658f);
            m_OnMoveSlideTable = true;
        }
        else
        {
            m_SlideTableObj.transform.localPosition = m_SlideTablePosBK;
            m_OnMoveSlideTable = false;
        }

        // Slide Pic Neji
        m_SlidePicNejiObj.SetActive(!ApplicationController.eventInfo[56]);

        // Set Packn
        if (ApplicationController.eventInfo[58])
        {
            // After flag 58 the four heads and arms take the fixed solved angles. Before it they
            // follow the player's current pass values.
            SetPacknUnlock();
        }
        else
        {
            SetPacknLock();
        }

        // Packn Hako Futa
        if (ApplicationController.eventInfo[58])
        {
            // Flag 58 also opens the box lid to 90 degrees on z, OpenWashitsuPacknHako's target.
            m_WashitsuPacknHakoFutaObj.transform.localRotation = Quaternion.Euler(new Vector3(0,0,90));
        }
        else
        {
            m_WashitsuPacknHakoFutaObj.transform.localRotation = Quaternion.identity;
        }
        
        // Saboten
        if (ApplicationController.eventInfo[69])
        {
            // Flag 69 places the cactus at y 1.045, the end point of MoveSaboten.
            m_SabotenObj.transform.localPosition = new Vector3(-11.229f,1.045f,-4.4008f);
        }
        else
        {
            m_SabotenObj.transform.localPosition = m_SabotenPosBK;
        }
        
        // Tenbin
        SetDispCoin();
        // The coin count picks the beam angle and both pan positions from the same index, so
        // tenbinCoinCount must be 0 to 3. For example, count 2 gives -5 degrees with the pans at y
        // 1.3743 and 1.3281.
        m_TenbinUdeObj.transform.localRotation = Quaternion.Euler(m_TenbinUde[ApplicationController.tenbinCoinCount]);
        m_TenbinSaraLObj.transform.localPosition = m_TenbinHidari[ApplicationController.tenbinCoinCount];
        m_TenbinSaraRObj.transform.localPosition = m_TenbinMigi[ApplicationController.tenbinCoinCount];

        // Kunai
        m_KunaiObj.SetActive(ApplicationController.eventInfo[41]);

        // Pot
        if(ApplicationController.eventInfo[54])
        {
            for (int i = 0; i < m_PotObj.Length; i++)
            {
                // Slot i receives the pot whose index is potAngo[i]. For example, if potAngo[0] is
                // 4, m_PotObj[4] (yo_pot_aka) moves to m_PotPos[0]. Values must be distinct and
                // within 0 to 4, or a pot is placed twice while another keeps its old position.
                m_PotObj[ApplicationController.potAngo[i]].transform.localPosition = m_PotPos[i];
            }
        }
        else
        {
            for (int i = 0; i < m_PotObj.Length; i++)
            {
                // Before flag 54 the pots follow the player's current order in
                // shikakeNarabikae5Pass, which uses the same index scheme and range.
                m_PotObj[ApplicationController.shikakeNarabikae5Pass[i]].transform.localPosition = m_PotPos[i];
            }
        }

        // Every capsule is destroyed first, so at most the one recreated below remains after the
        // frame ends.
        GameObject[] delCapsuleObj = GameObject.FindGameObjectsWithTag("capsule");
        for (int i = 0; i < delCapsuleObj.Length; i++)
        {
            Destroy(delCapsuleObj[i]);
        }
        
        // A capsule that has been dropped (flag 80) but not yet collected (flag 81) is recreated
        // at the same resting pose that CoCheckCapsulePos falls back to.
        if(ApplicationController.eventInfo[80] && !ApplicationController.eventInfo[81])
        {
            GameObject capsuleObj = Instantiate(m_CapsulePrefab);
            capsuleObj.transform.localPosition = new Vector3(-10.838f,0.09481f,-4.54906f);
            capsuleObj.transform.localRotation = Quaternion.Euler(new Vector3(-116.954f,0,0));
        }

        // WaTanaHiraki
        if(ApplicationController.eventInfo[89])
        {
            // Only z changes, to 3.622, OpenWaTanaHiraki's target; the other axes keep the
            // authored values.
            Vector3 pos = m_WaTanaHirakiPosBK;
            pos.z = 3.622f;
            m_WaTanaHirakiObj.transform.localPosition = pos;
        }
        else
        {
            m_WaTanaHirakiObj.transform.localPosition = m_WaTanaHirakiPosBK;
        }

        // WaShikakeHako Button
        m_WaShikakeHakoButton2Obj.SetActive(ApplicationController.eventInfo[83]);
        m_WaShikakeHakoButton3Obj.SetActive(ApplicationController.eventInfo[83]);

        // WaShikakeHako Hikidashi
        if (ApplicationController.eventInfo[86])
        {
            // Only x changes, to 3.6, OpenWaShikakeHakoHikidashi's target.
            Vector3 pos = m_WaShikakeHakoHikidashiPosBK;
            pos.x = 3.6f;
            m_WaShikakeHakoHikidashiObj.transform.localPosition = pos;
        }
        else
        {
            m_WaShikakeHakoHikidashiObj.transform.localPosition = m_WaShikakeHakoHikidashiPosBK;
        }

        // UseLastKey
        m_UseLastKeyObj.transform.localPosition = new Vector3(1.9331f,0.9158f,3.90615f);
        // The key is always reset to its start pose and hidden. UseLastKey shows it again only
        // when its slide tween begins.
        m_UseLastKeyObj.transform.localRotation = Quaternion.identity;
        m_UseLastKeyObj.SetActive(false);

        // WaDoorHiraki
        if(ApplicationController.eventInfo[91])
        {
            // Flag 91 leaves the door flap at -170 degrees on x, the end of the
            // CoUnDispUseLastKeyObj rotation.
            m_WaDoorHirakiObj.transform.localRotation = Quaternion.Euler(new Vector3(-170, 0, 0));
        }
        else
        {
            m_WaDoorHirakiObj.transform.localRotation = Quaternion.identity;
        }
        // The door itself always restores closed, with the single button hidden and the button
        // group shown, whatever the flags say.
        m_WaDoorShikakeButtonObj.SetActive(false);
        m_WaDoorShikakeButtonGRPObj.SetActive(true);
        m_WaDoorObj.transform.localRotation = Quaternion.identity;

        // GachaGachaLamp
        SetGachaGachaLamp1(ApplicationController.eventInfo[77]);
        SetGachaGachaLamp2(ApplicationController.eventInfo[78]);
        SetGachaGachaLamp3(ApplicationController.eventInfo[79]);

        // Amida
        m_AmidaSujiObj.transform.localPosition = m_AmidaSujiPosBK;
        // Flag 26 keeps yo_amida_suji flipped 180 degrees about z at its authored height, the end
        // pose of TurnAmidaSuji.
        if(ApplicationController.eventInfo[26])
        {
            m_AmidaSujiObj.transform.localRotation = Quaternion.Euler(new Vector3(0,16.851f,180));
        }
        else
        {
            m_AmidaSujiObj.transform.localRotation = Quaternion.Euler(new Vector3(0,16.851f,0));
        }
    }

    /// <summary>
    /// Restarts the rift group only when flags 15 and 41 are both set. It clears old rifts and
    /// resets the group position, then sets the group moving and turns the spawner on.
    /// </summary>
    private void MoveStartRift()
    {
        if(!ApplicationController.eventInfo[15])
        {
            return;
        }
        if(!ApplicationController.eventInfo[41])
        {
            return;
        }

        DeleteMarbleRift();
        MoveRiftGRP();
    }

    /// <summary>
    /// Snaps the rift group back to its authored position and destroys every object tagged
    /// MarbleRift. It does not stop the spawner, so Update keeps adding rifts while m_OnSpawnRift
    /// is true.
    /// </summary>
    private void DeleteMarbleRift()
    {
        m_RiftGRPObj.transform.localPosition = m_RiftGRPPosBK;
        GameObject[] delObj = GameObject.FindGameObjectsWithTag("MarbleRift");
        for (int i = 0; i < delObj.Length; i++)
        {
            Destroy(delObj[i]);
        }
    }

    /// <summary>
    /// Uses the same flag 15 and 41 guard as MoveStartRift, then clears the rifts, tells the group
    /// to StopRift and turns the spawner off so Update stops adding rifts.
    /// </summary>
    private void StopRift()
    {
        if(!ApplicationController.eventInfo[15])
        {
            return;
        }
        if(!ApplicationController.eventInfo[41])
        {
            return;
        }
        DeleteMarbleRift();
        m_RiftGRPObj.SendMessage("StopRift");
        m_OnSpawnRift = false;
    }

    /// <summary>
    /// Places the two doors instantly. Open moves them 0.88 apart along z in opposite directions,
    /// matching OpenShoji's tween ends.
    /// </summary>
    private void SetShoji(bool _onOpen)
    {
        if(_onOpen)
        {
            m_ShojiTobiraRObj.transform.localPosition = new Vector3(0,0,-0.88f);
            m_ShojiTobiraLObj.transform.localPosition = new Vector3(0,0,0.88f);
        }
        else
        {
            m_ShojiTobiraRObj.transform.localPosition = Vector3.zero;
            m_ShojiTobiraLObj.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Each lamp sets both _Color and _EmissionColor: green for true, red for false.
    /// Renderer.material gives this renderer its own material instance, so the other lamps are not
    /// affected.
    /// </summary>
    private void SetGachaGachaLamp1(bool _on)
    {
        if(_on)
        {
            m_GachaGachaLamp1Renderer.material.SetColor("_Color",GACHA_LAMP_GREEN);
            m_GachaGachaLamp1Renderer.material.SetColor("_EmissionColor",GACHA_LAMP_GREEN_EMISSION);
        }
        else
        {
            m_GachaGachaLamp1Renderer.material.SetColor("_Color",GACHA_LAMP_RED);
            m_GachaGachaLamp1Renderer.material.SetColor("_EmissionColor",GACHA_LAMP_RED_EMISSION);
        }
    }

    private void SetGachaGachaLamp2(bool _on)
    {
        if(_on)
        {
            m_GachaGachaLamp2Renderer.material.SetColor("_Color",GACHA_LAMP_GREEN);
            m_GachaGachaLamp2Renderer.material.SetColor("_EmissionColor",GACHA_LAMP_GREEN_EMISSION);
        }
        else
        {
            m_GachaGachaLamp2Renderer.material.SetColor("_Color",GACHA_LAMP_RED);
            m_GachaGachaLamp2Renderer.material.SetColor("_EmissionColor",GACHA_LAMP_RED_EMISSION);
        }
    }

    private void SetGachaGachaLamp3(bool _on)
    {
        if(_on)
        {
            m_GachaGachaLamp3Renderer.material.SetColor("_Color",GACHA_LAMP_GREEN);
            m_GachaGachaLamp3Renderer.material.SetColor("_EmissionColor",GACHA_LAMP_GREEN_EMISSION);
        }
        else
        {
            m_GachaGachaLamp3Renderer.material.SetColor("_Color",GACHA_LAMP_RED);
            m_GachaGachaLamp3Renderer.material.SetColor("_EmissionColor",GACHA_LAMP_RED_EMISSION);
        }
    }

    /// <summary>
    /// Solved pose: the angles -50, 0, -25 and -50 match m_PacknKakudo entries 2, 0, 1 (or 3) and
    /// 2. Each head and its arm always share the same angle.
    /// </summary>
    private void SetPacknUnlock()
    {
        m_PacknAtamaObj[0].transform.localRotation = Quaternion.Euler(new Vector3(-50,0,0));
        m_PacknUdeObj[0].transform.localRotation = Quaternion.Euler(new Vector3(-50,0,0));
        m_PacknAtamaObj[1].transform.localRotation = Quaternion.identity;
        m_PacknUdeObj[1].transform.localRotation = Quaternion.identity;
        m_PacknAtamaObj[2].transform.localRotation = Quaternion.Euler(new Vector3(-25,0,0));
        m_PacknUdeObj[2].transform.localRotation = Quaternion.Euler(new Vector3(-25,0,0));
        m_PacknAtamaObj[3].transform.localRotation = Quaternion.Euler(new Vector3(-50,0,0));
        m_PacknUdeObj[3].transform.localRotation = Quaternion.Euler(new Vector3(-50,0,0));
    }

    /// <summary>
    /// Applies the player's current values. Each shikakePacknPass entry must be 0 to 3, and the
    /// head and arm at index i both take m_PacknKakudo[value].
    /// </summary>
    private void SetPacknLock()
    {
        for (int i = 0; i < m_PacknAtamaObj.Length; i++)
        {
            m_PacknAtamaObj[i].transform.localRotation = Quaternion.Euler(m_PacknKakudo[ApplicationController.shikakePacknPass[i]]);
            m_PacknUdeObj[i].transform.localRotation = Quaternion.Euler(m_PacknKakudo[ApplicationController.shikakePacknPass[i]]);
        }
    }

    /// <summary>
    /// HINT_FUNE puts the lever at z -1.5969, and any other value puts it at -1.3818. These are the
    /// same end points SlidePicLever tweens between. Every picture then receives SetFune or
    /// SetPackn.
    /// </summary>
    private void SetSlidePic(int _picLever)
    {
        if (_picLever == Const.Lever.HINT_FUNE)
        {
            // Lever
            m_SlidePicLeverObj.transform.localPosition = new Vector3(3.9708f,1.3129f,-1.5969f);

            // Back
            for (int i = 0; i < m_SlidePicObj.Length; i++)
            {
                m_SlidePicObj[i].SendMessage("SetFune");
            }
        }
        else
        {
            // Lever
            m_SlidePicLeverObj.transform.localPosition = new Vector3(3.9708f,1.3129f,-1.3818f);
        
            // Back
            for (int i = 0; i < m_SlidePicObj.Length; i++)
            {
                m_SlidePicObj[i].SendMessage("SetPackn");
            }
        }
    }

    /// <summary>
    /// Parents the new effect before setting its local pose, so the offset of 0.01 below the cup
    /// and the -90 degree x turn are relative to the cup.
    /// </summary>
    private void SetCoffeeSteam(GameObject _cupObj)
    {
        GameObject steamObj = Instantiate(m_EFF_teaSteamPrefab);
        steamObj.transform.parent = _cupObj.transform;
        steamObj.transform.localPosition = new Vector3(0,-0.01f,0);
        steamObj.transform.localRotation = Quaternion.Euler(new Vector3(-90,0,0));
    }

    /// <summary>
    /// For each slot i, the object of the colour stored in potAngo[i] moves to x -12.482, y
    /// 0.81796, z m_BidamaPosZ[i]. Any colour other than the first four checked falls through to
    /// the Kiro object. With the default order, AKA goes to z -7.6051 and KIRO to -7.52835.
    /// </summary>
    private void SetGoalBidama()
    {
        for (int i = 0; i < ApplicationController.potAngo.Length; i++)
        {
            // AO uses the instantiated m_BidamaObj, so this throws if the instance has not been
            // made yet.
            if(ApplicationController.potAngo[i] == Const.BidamaColor.AO)
            {
                m_BidamaObj.transform.localPosition = new Vector3(-12.482f,0.81796f,m_BidamaPosZ[i]);
            }
            else if(ApplicationController.potAngo[i] == Const.BidamaColor.CHA)
            {
                m_BidamaChaObj.transform.localPosition = new Vector3(-12.482f,0.81796f,m_BidamaPosZ[i]);
            }
            else if(ApplicationController.potAngo[i] == Const.BidamaColor.SHIRO)
            {
                m_BidamaShiroObj.transform.localPosition = new Vector3(-12.482f,0.81796f,m_BidamaPosZ[i]);
            }
            else if(ApplicationController.potAngo[i] == Const.BidamaColor.AKA)
            {
                m_BidamaAkaObj.transform.localPosition = new Vector3(-12.482f,0.81796f,m_BidamaPosZ[i]);
            }
            else
            {
                m_BidamaKiroObj.transform.localPosition = new Vector3(-12.482f,0.81796f,m_BidamaPosZ[i]);
            }
        }
    }

    /// <summary>
    /// Changes only the emission and plays no sound, which is why SetObject can call it during a
    /// restore.
    /// </summary>
    private void SetKidoLamp()
    {
        m_KidoLampRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
    }

    /// <summary>
    /// Same lamp change as SetObject's restore, but it also plays PlayLampOnSound, so it is meant
    /// for live play.
    /// </summary>
    private void SetCoffeeLamp()
    {
        m_CoffeeLampRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayLampOnSound");
    }

    /// <summary>
    /// Besides the lamp, the main switch controls darkLight_plate: the plate is active exactly
    /// while the switch is off.
    /// </summary>
    private void SetShomeiSwitchLight(bool _switch)
    {
        if(_switch)
        {
            m_ShomeiSwitchRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
        }
        else
        {
            m_ShomeiSwitchRenderer.material.SetColor("_EmissionColor",LAMP_OFF_COLOR);
        }
        m_DarkLightPlateObj.SetActive(!_switch);
    }

    private void SetShomeiSwitchBlueLight(bool _blue)
    {
        if(_blue)
        {
            m_ShomeiSwitchBlueRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
        }
        else
        {
            m_ShomeiSwitchBlueRenderer.material.SetColor("_EmissionColor",LAMP_OFF_COLOR);
        }
    }

    private void SetShomeiSwitchYellowLight(bool _yellow)
    {
        if(_yellow)
        {
            m_ShomeiSwitchYellowRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
        }
        else
        {
            m_ShomeiSwitchYellowRenderer.material.SetColor("_EmissionColor",LAMP_OFF_COLOR);
        }
    }

    private void SetShomeiSwitchRedLight(bool _red)
    {
        if(_red)
        {
            m_ShomeiSwitchRedRenderer.material.SetColor("_EmissionColor",LAMP_ON_COLOR);
        }
        else
        {
            m_ShomeiSwitchRedRenderer.material.SetColor("_EmissionColor",LAMP_OFF_COLOR);
        }
    }


    /// <summary>
    /// Applies a whole light state from a SetShomeiLight value, covering all four lamps and the
    /// shoji look, without changing ApplicationController's saved switch flags.
    /// </summary>
    private void SetShomeiLightByHelp(SetShomeiLight _setLight)
    {
        SetShomeiSwitchLight(_setLight.shomei);
        SetShomeiSwitchBlueLight(_setLight.blue);
        SetShomeiSwitchYellowLight(_setLight.yellow);
        SetShomeiSwitchRedLight(_setLight.red);
        SetShojiColor(_setLight);
    }

    // Kaeru
    private void SetActiveKaeruTe()
    {
        // Flag 47 shows the unlocked hand and otherwise the locked one. The movable hand
        // m_KaeruTeObj is hidden in both cases and appears only through DispUgokasuKaeruTe.
        if(ApplicationController.eventInfo[47])
        {
            m_KaeruTeLockObj.SetActive(false);
            m_KaeruTeUnLockObj.SetActive(true);
            m_KaeruTeObj.SetActive(false);
        }
        else
        {
            m_KaeruTeLockObj.SetActive(true);
            m_KaeruTeUnLockObj.SetActive(false);
            m_KaeruTeObj.SetActive(false);
        }
    }

    /// <summary>
    /// Shared reset used by Awake and SetRoom: it clears the switch-busy flag and stops the rift
    /// spawner. m_SpawnRiftTimer is left alone because MoveRiftGRP zeroes it before spawning
    /// resumes.
    /// </summary>
    private void InitProc()
    {
        m_OnShomeiSwitch = false;
        m_OnSpawnRift = false;
    }

    // SetItem
    private void SetItem()
    {
        // A pickup object shows only while its item is still NO_ITEM, so collected and placed
        // items stay hidden after a reload. itemInfo must have at least as many entries as
        // m_GetItemObj.
        for (int i = 0; i < m_GetItemObj.Length; i++)
        {
            if(m_GetItemObj[i] == null)
            {
                continue;
            }
            m_GetItemObj[i].SetActive(ApplicationController.itemInfo[i] == Const.ItemInfo.NO_ITEM);
        }

        // Placed-item objects follow their eventInfo flag. Entries with eventNo 0 are treated as
        // empty and skipped.
        for (int i = 0; i < setItemInfo.Length; i++)
        {
            if(setItemInfo[i].eventNo == 0)
            {
                continue;
            }
            setItemInfo[i].setItemObj.SetActive(ApplicationController.eventInfo[setItemInfo[i].eventNo]);
        }
    }

    // SetClearObject
    private void SetClearObject()
    {
    }

    // Update
    void Update()
    {
        // Per-frame rift spawner. Time.deltaTime accumulates, and reaching 1.0 s resets the timer
        // to zero rather than subtracting, so any overshoot is dropped each cycle.
        if(m_OnSpawnRift)
        {
            m_SpawnRiftTimer += Time.deltaTime;
            if(m_SpawnRiftTimer >= 1.0f)
            {
                m_SpawnRiftTimer = 0.0f;
                DispBidamaRift();
            }
        }
    }

    /// <summary>
    /// _itemNo must be a valid index into m_GetItemObj (0 to 29 by default). A null slot is
    /// ignored.
    /// </summary>
    private void UnDispGetItemObj(int _itemNo)
    {
        if(m_GetItemObj[_itemNo] == null)
        {
            return;
        }
        m_GetItemObj[_itemNo].SetActive(false);
    }

    /// <summary>
    /// Shows every entry whose eventNo matches, so duplicate entries for one flag all appear.
    /// UnDispSetItemObj is the matching hide.
    /// </summary>
    private void DispSetItemObj(int _eventNo)
    {
        for (int i = 0; i < setItemInfo.Length; i++)
        {
            if(setItemInfo[i].eventNo == _eventNo)
            {
                setItemInfo[i].setItemObj.SetActive(true);
            }
        }
    }

    private void UnDispSetItemObj(int _eventNo)
    {
        for (int i = 0; i < setItemInfo.Length; i++)
        {
            if(setItemInfo[i].eventNo == _eventNo)
            {
                setItemInfo[i].setItemObj.SetActive(false);
            }
        }
    }

    // WaitSetActive
    private IEnumerator WaitSetActive(int _floorNo)
    {
        yield return new WaitForEndOfFrame();
    }

    //SetHakoParts
    private void SetHakoParts()
    {
        // Plays the parts sound and shows the placed object at once, with no tween.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlaySetPartsSound");
        m_SetItemHakoPartsObj.SetActive(true);
    }

    // SetFune
    private void SetFune()
    {
        // After showing the placed object it tells PanelWall to hide the move buttons.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlaySetPartsSound");
        m_SetItemFuneObj.SetActive(true);
        GameObject wall = GameObject.FindWithTag("PanelWall");
        wall.SendMessage("UnDispMoveButton");
    }

    // UnLockFuneDaiLockBarL
    private void UnLockFuneDaiLockBarL()
    {
        // The left bar waits one second in a coroutine before moving, while the right bar in
        // UnLockFuneDaiLockBarR moves at once.
        StartCoroutine(CoUnLockFuneDaiLockBarL());
    }

    /// <summary>
    /// After the delay the bar tweens over 0.5 s to y 1.37, the unlocked height SetObject restores
    /// when flag 6 is set.
    /// </summary>
    private IEnumerator CoUnLockFuneDaiLockBarL()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayUnlockKeySound");
        m_FuneDaiLockBarLObj.transform.DOLocalMoveY(1.37f,0.5f);
    }

    // UnLockFuneDaiLockBarR
    private void UnLockFuneDaiLockBarR()
    {
        // Unlike the left bar this plays the sound and tweens to y 1.37 immediately.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayUnlockKeySound");
        m_FuneDaiLockBarRObj.transform.DOLocalMoveY(1.37f,0.5f);
    }

    // UnLockShoji
    private void UnLockShoji()
    {
        // Hides the move buttons, then shows the key at a fixed start pose and slides it 0.8 s to
        // its inserted pose. The unlock sound plays in OnComplete, once the slide finishes.
        GameObject wall = GameObject.FindWithTag("PanelWall");
        wall.SendMessage("UnDispMoveButton");
        m_SetItemKeyShojiObj.SetActive(true);
        m_SetItemKeyShojiObj.transform.localPosition = new Vector3(-4.1331f,0.8012f,-0.1703f);
        m_SetItemKeyShojiObj.transform.DOLocalMove(new Vector3(-4.1331f,0.7661f,-0.1303f),0.8f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayUnlockKeySound");
        });
    }

    // OpenShoji
    private void OpenShoji()
    {
        // The saved open flag is set before the tween, so a restore during the 1 s slide shows the
        // doors fully open.
        ApplicationController.m_OnOpenShoji = true;
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenShojiSound");
        // Join starts the left door's tween at the same time as the right door's, so both slide
        // together for 1 s.
        Sequence seq = DOTween.Sequence();
        seq.Append(m_ShojiTobiraRObj.transform.DOLocalMoveZ(-0.88f,1f));
        seq.Join(m_ShojiTobiraLObj.transform.DOLocalMoveZ(0.88f,1f));
    }

    // CloseShoji
    private void CloseShoji()
    {
        // Same as OpenShoji but toward z 0; the flag is cleared first, so a restore mid-slide
        // shows the doors closed.
        ApplicationController.m_OnOpenShoji = false;
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenShojiSound");
        Sequence seq = DOTween.Sequence();
        seq.Append(m_ShojiTobiraRObj.transform.DOLocalMoveZ(0f,1f));
        seq.Join(m_ShojiTobiraLObj.transform.DOLocalMoveZ(0f,1f));
    }

    // MoveTanaA
    private void MoveTanaA()
    {
        // Slides the shelf to x -5.4 over 1 s, the position SetObject restores under flag 10.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenTanaSound");
        m_YoTanaAObj.transform.DOLocalMoveX(-5.4f,1f);
    }

    // UnLockDengenBox
    private void UnLockDengenBox()
    {
        // The key is shown and placed at a fixed start pose every time, so repeated calls replay
        // the same animation from the same point.
        m_UseItemKey2Obj.SetActive(true);
        m_UseItemKey2Obj.transform.localPosition = new Vector3(-8.429f,0.5709f,-11.9029f);
        m_UseItemKey2Obj.transform.localRotation = Quaternion.identity;
        // The steps run in order: the key slides for 1 s, turns for 0.2 s to 90 degrees on z, and
        // then the lock rotates to -60 degrees on x for 0.1 s.
        Sequence seq = DOTween.Sequence();
        seq.Append(m_UseItemKey2Obj.transform.DOLocalMoveZ(-11.9333f,1f));
        // When the turn finishes, the unlock sound plays and a coroutine started by name hides the
        // key 2.5 s later, while the lock step continues.
        seq.Append(m_UseItemKey2Obj.transform.DORotate(new Vector3(0,0,90),0.2f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayUnlockKeySound");
            StartCoroutine("CoUnDispUseItemKey2Obj");
        }));
        seq.Append(m_DengenBoxFutaLockObj.transform.DORotate(new Vector3(-60,0,0),0.1f));
    }

    private IEnumerator CoUnDispUseItemKey2Obj()
    {
        yield return new WaitForSeconds(2.5f);
        m_UseItemKey2Obj.SetActive(false);
    }

    // OpenDengenBox
    private void OpenDengenBox()
    {
        // Rotates the lid to 170 degrees on y over 1 s, the same pose SetObject restores under
        // flag 14.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("OpenDengenFutaSound");
        m_DengenBoxFutaObj.transform.DORotate(new Vector3(0,170,0),1f);
    }

    // GachaSlidePicLever
    private void GachaSlidePicLever()
    {
        // Every picture receives GachaSlidePic. The lever snaps to the HINT_FUNE z of -1.5969,
        // nudges to -1.533 and returns, 0.15 s each way. The lock sound plays at the turn, and
        // slidePicLever is not changed.
        for (int i = 0; i < m_SlidePicObj.Length; i++)
        {
            m_SlidePicObj[i].SendMessage("GachaSlidePic");
        }
        m_SlidePicLeverObj.transform.localPosition = new Vector3(3.9708f,1.3129f,-1.5969f);
        Sequence seq = DOTween.Sequence();
        seq.Append(m_SlidePicLeverObj.transform.DOLocalMoveZ(-1.533f,0.15f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayLockKeySound");
        }));
        seq.Append(m_SlidePicLeverObj.transform.DOLocalMoveZ(-1.5969f,0.15f));
    }

    // MoveHaguruma
    private void MoveHaguruma()
    {
        // Starts the nine main objects at once, then the set_item_haguruma pair only if flag 25 is
        // set and the target pair only if flag 41 is set. A coroutine then picks the next screen.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayHagurumaSound");
        for (int i = 0; i < m_HagurumaObj.Length; i++)
        {
            m_HagurumaObj[i].SendMessage("StartKaiten");
        }
        if (ApplicationController.eventInfo[25])
        {
            m_SetHagurumaObj.SendMessage("StartKaiten");
            m_HagurumaSho3Obj.SendMessage("StartKaiten");
        }
        if (ApplicationController.eventInfo[41])
        {
            m_HagurumaMatoObj.SendMessage("StartKaiten");
            m_HagurumaSho2Obj.SendMessage("StartKaiten");
        }
        // The check waits one second so the rotation is seen before the screen changes.
        StartCoroutine(CoCheckHagurumaGimmic());
    }

    /// <summary>
    /// Chooses PanelWall's next screen from the flags: 721 when flag 25 is set, 731 when only flag
    /// 41 is set, and 700 otherwise.
    /// </summary>
    private IEnumerator CoCheckHagurumaGimmic()
    {
        yield return new WaitForSeconds(1.0f);
        if (ApplicationController.eventInfo[25])
        {
            // Stores flag 41 only on the flag 25 path. CoKidoCoffeeKarakuri later uses it to pick
            // screen 732 or 901.
            m_OnMarbleRendo = ApplicationController.eventInfo[41];
            GameObject wallObj = GameObject.FindWithTag("PanelWall");
            wallObj.SendMessage("OnScreenButton",721);
        }
        else if (ApplicationController.eventInfo[41])
        {
            GameObject wallObj = GameObject.FindWithTag("PanelWall");
            wallObj.SendMessage("OnScreenButton",731);
        }
        else
        {
            GameObject wallObj = GameObject.FindWithTag("PanelWall");
            wallObj.SendMessage("OnScreenButton",700);
        }
    }

    // StopHaguruma
    private void StopHaguruma()
    {
        // Stops only the nine objects in m_HagurumaObj. The target, set_item_haguruma and marble
        // objects are left running.
        for (int i = 0; i < m_HagurumaObj.Length; i++)
        {
            m_HagurumaObj[i].SendMessage("StopKaiten");
        }
    }

    // OpenJewelBoxFuta
    private void OpenJewelBoxFuta()
    {
        // Opens the lid to 70 degrees on x over 1 s. SetObject restores the same angle under flag
        // 18.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHirakidoSound");
        m_JewelBoxFutaObj.transform.DORotate(new Vector3(70,0,0),1f);
    }

    // OpenShomeiSwitch
    private void OpenShomeiSwitch()
    {
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHirakidoSound");
        m_ShomeiSwitchFutaObj.transform.DORotate(new Vector3(0,180,0),1f);
    }

    // PushShomeiSwitch
    private void PushShomeiSwitch()
    {
        // The busy flag blocks every one of the four switch handlers while any press animation is
        // running.
        if(m_OnShomeiSwitch)
        {
            return;
        }
        m_OnShomeiSwitch = true;
        // Unlike the colour switches, the main switch flips its saved flag before the tween, at
        // the moment of the press.
        ApplicationController.m_OnWashitsuSwitch = !ApplicationController.m_OnWashitsuSwitch;
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayShomeiSwitchSound");
        Sequence seq = DOTween.Sequence();
        // The button moves to x -4.1434 in 0.05 s. The lamp and shoji look update when that move
        // ends, and the button returns in another 0.05 s.
        seq.Append(m_ShomeiSwitchObj.transform.DOLocalMoveX(-4.1434f,0.05f).OnComplete(() =>
        {
            SetShomeiSwitchLight(ApplicationController.m_OnWashitsuSwitch);
            SetShomeiLight setLight = new SetShomeiLight(
                ApplicationController.m_OnWashitsuSwitch,
                ApplicationController.m_OnBlueSwitch,
                ApplicationController.m_OnYellowSwitch,
                ApplicationController.m_OnRedSwitch);
            SetShojiColor(setLight);
        }));
        // The busy flag is cleared only here, after the return move, so the next press waits about
        // 0.1 s.
        seq.Append(m_ShomeiSwitchObj.transform.DOLocalMoveX(-4.1487f,0.05f).OnComplete(() =>
        {
            m_OnShomeiSwitch = false;
        }));
    }

    // SetShojiColor
    private void SetShojiColor(SetShomeiLight _setLight)
    {
        // With the main switch on, the shoji shows the plain lit papers, whatever the colour
        // switches are. With it off, the colour combination decides the hints.
        if(_setLight.shomei)
        {
            SetShojiColorTento();
        }
        else
        {
            SetShojiColorShoto(_setLight);
        }
    }

    /// <summary>
    /// Shows the three lit papers and hides every dark version and hint. m_ShojiKamiDarkObj is
    /// hidden here too, unlike SetObject's restore.
    /// </summary>
    private void SetShojiColorTento()
    {
        m_ShojiKamiObj.SetActive(true);
        m_ShojiKamiLObj.SetActive(true);
        m_ShojiKamiRObj.SetActive(true);
        m_ShojiKamiDarkObj.SetActive(false);
        m_ShojiKamiLDarkObj.SetActive(false);
        m_ShojiKamiRDarkObj.SetActive(false);
        m_ShojiKamiKaeruObj.SetActive(false);
        m_ShojiHintDenkiStandObj.SetActive(false);
        m_ShojiHintObj.SetActive(false);
        m_ShojiHintLObj.SetActive(false);
        m_ShojiHintRObj.SetActive(false);
    }

    /// <summary>
    /// Dark mode: the lit papers hide and the main dark paper shows. Each door's dark paper is then
    /// either shown or swapped for one hint depending on the colour switches.
    /// </summary>
    private void SetShojiColorShoto(SetShomeiLight _setLight)
    {
        m_ShojiKamiObj.SetActive(false);
        m_ShojiKamiLObj.SetActive(false);
        m_ShojiKamiRObj.SetActive(false);
        m_ShojiKamiDarkObj.SetActive(true);
        // Blue and yellow on with red off replaces the left door's dark paper with the kaeru
        // image.
        if(_setLight.blue && _setLight.yellow && !_setLight.red)
        {
            m_ShojiKamiLDarkObj.SetActive(false);
            m_ShojiKamiKaeruObj.SetActive(true);
        }
        else
        {
            m_ShojiKamiLDarkObj.SetActive(true);
            m_ShojiKamiKaeruObj.SetActive(false);
        }
        // Only red on replaces the right door's dark paper with the denkiStand hint.
        if(!_setLight.blue && !_setLight.yellow && _setLight.red)
        {
            m_ShojiKamiRDarkObj.SetActive(false);
            m_ShojiHintDenkiStandObj.SetActive(true);
        }
        else
        {
            m_ShojiKamiRDarkObj.SetActive(true);
            m_ShojiHintDenkiStandObj.SetActive(false);
        }
        // Blue and red on with yellow off shows the three hint objects. These hints add to the
        // dark papers rather than replacing any of them.
        if(_setLight.blue && !_setLight.yellow && _setLight.red)
        {
            m_ShojiHintObj.SetActive(true);
            m_ShojiHintLObj.SetActive(true);
            m_ShojiHintRObj.SetActive(true);
        }
        else
        {
            m_ShojiHintObj.SetActive(false);
            m_ShojiHintLObj.SetActive(false);
            m_ShojiHintRObj.SetActive(false);
        }
    }

    // PushShomeiSwitchBlue
    private void PushShomeiSwitchBlue()
    {
        // Same press pattern as PushShomeiSwitch, except that the saved flag flips only when the
        // button reaches the pressed position. A restore during the first 0.05 s therefore keeps
        // the old value.
        if(m_OnShomeiSwitch)
        {
            return;
        }
        m_OnShomeiSwitch = true;
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayShomeiSwitchSound");
        Sequence seq = DOTween.Sequence();
        seq.Append(m_ShomeiSwitchBlueObj.transform.DOLocalMoveX(-4.1434f,0.05f).OnComplete(() =>
        {
            // The flag flips first, then the lamp and the shoji look are computed from all four
            // current switch values.
            ApplicationController.m_OnBlueSwitch = !ApplicationController.m_OnBlueSwitch;
            SetShomeiSwitchBlueLight(ApplicationController.m_OnBlueSwitch);
            SetShomeiLight setLight = new SetShomeiLight(
                ApplicationController.m_OnWashitsuSwitch,
                ApplicationController.m_OnBlueSwitch,
                ApplicationController.m_OnYellowSwitch,
                ApplicationController.m_OnRedSwitch);
            SetShojiColor(setLight);
        }));
        // Returns to x -4.1486, slightly different from the main switch's -4.1487, and then
        // releases the shared busy flag.
        seq.Append(m_ShomeiSwitchBlueObj.transform.DOLocalMoveX(-4.1486f,0.05f).OnComplete(() =>
        {
            m_OnShomeiSwitch = false;
        }));
    }

    // PushShomeiSwitchYellow
    private void PushShomeiSwitchYellow()
    {
        if(m_OnShomeiSwitch)
        {
            return;
        }
        m_OnShomeiSwitch = true;
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayShomeiSwitchSound");
        Sequence seq = DOTween.Sequence();
        seq.Append(m_ShomeiSwitchYellowObj.transform.DOLocalMoveX(-4.1434f,0.05f).OnComplete(() =>
        {
            ApplicationController.m_OnYellowSwitch = !ApplicationController.m_OnYellowSwitch;
            SetShomeiSwitchYellowLight(ApplicationController.m_OnYellowSwitch);
            SetShomeiLight setLight = new SetShomeiLight(
                ApplicationController.m_OnWashitsuSwitch,
                ApplicationController.m_OnBlueSwitch,
                ApplicationController.m_OnYellowSwitch,
                ApplicationController.m_OnRedSwitch);
            SetShojiColor(setLight);
        }));
        seq.Append(m_ShomeiSwitchYellowObj.transform.DOLocalMoveX(-4.1486f,0.05f).OnComplete(() =>
        {
            m_OnShomeiSwitch = false;
        }));
    }

    // PushShomeiSwitchRed
    private void PushShomeiSwitchRed()
    {
        if(m_OnShomeiSwitch)
        {
            return;
        }
        m_OnShomeiSwitch = true;
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayShomeiSwitchSound");
        Sequence seq = DOTween.Sequence();
        seq.Append(m_ShomeiSwitchRedObj.transform.DOLocalMoveX(-4.1434f,0.05f).OnComplete(() =>
        {
            ApplicationController.m_OnRedSwitch = !ApplicationController.m_OnRedSwitch;
            SetShomeiSwitchRedLight(ApplicationController.m_OnRedSwitch);
            SetShomeiLight setLight = new SetShomeiLight(
                ApplicationController.m_OnWashitsuSwitch,
                ApplicationController.m_OnBlueSwitch,
                ApplicationController.m_OnYellowSwitch,
                ApplicationController.m_OnRedSwitch);
            SetShojiColor(setLight);
        }));
        seq.Append(m_ShomeiSwitchRedObj.transform.DOLocalMoveX(-4.1486f,0.05f).OnComplete(() =>
        {
            m_OnShomeiSwitch = false;
        }));
    }

    // OpenKaeruHara
    private void OpenKaeruHara()
    {
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHirakidoSound");
        m_KaeruHaraObj.transform.DORotate(new Vector3(0,0,70),1.0f);
    }

    // DispUgokasuKaeruTe
    private void DispUgokasuKaeruTe()
    {
        // Hides both the locked and the unlocked hand and shows the movable one. SetActiveKaeruTe
        // undoes this on the next restore.
        m_KaeruTeLockObj.SetActive(false);
        m_KaeruTeUnLockObj.SetActive(false);
        m_KaeruTeObj.SetActive(true);
    }

    // MoveSofaCusion
    private void MoveSofaCusion()
    {
        // A second call is ignored while the cushion is already moved. The flag is set at once, so
        // the 0.3 s tween cannot be started twice.
        if(m_OnMoveSofaCusion)
        {
            return;
        }
        m_SofaCusionObj.transform.DOLocalMove(new Vector3(-7.74f,0.96f,2.516f),0.3f);
        m_OnMoveSofaCusion = true;
    }

    // ModosuSofaCusion
    private void ModosuSofaCusion()
    {
        // Snaps the cushion back without a tween, and only if it was moved, then clears the flag.
        if(!m_OnMoveSofaCusion)
        {
            return;
        }
        // Any move tween still running is not killed here, so it may keep moving the cushion after
        // the snap.
        m_SofaCusionObj.transform.localPosition = m_SofaCusionPosBK;
        m_OnMoveSofaCusion = false;
    }

    // OpenWashitsuHako
    private void OpenWashitsuHako()
    {
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHirakidoSound");
        m_WashitsuHakoFutaObj.transform.DORotate(new Vector3(90,0,0),1f);
    }

    // SetHaguruma
    private void SetHaguruma()
    {
        // The gear is always shown. Only when flag 15 is already set does the rest run: movement
        // is locked, the move buttons hide and the delayed start begins.
        m_SetHagurumaObj.SetActive(true);
        // Without flag 15 the gear stays still; MoveHaguruma later starts it once flag 25 is set.
        if(!ApplicationController.eventInfo[15])
        {
            return;
        }
        ApplicationController.onMoveLock = true;
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        wallObj.SendMessage("UnDispMoveButton");
        StartCoroutine(CoSetHaguruma());
    }

    /// <summary>
    /// Waits 1 s, starts both objects, waits 1 s more and then shows screen 721, so the screen
    /// changes about 2 s after the call.
    /// </summary>
    private IEnumerator CoSetHaguruma()
    {
        yield return new WaitForSeconds(1.0f);
        m_SetHagurumaObj.SendMessage("StartKaiten");
        m_HagurumaSho3Obj.SendMessage("StartKaiten");
        yield return new WaitForSeconds(1.0f);
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        wallObj.SendMessage("OnScreenButton",721);
    }

    // KidoCoffeeKarakuri
    private void KidoCoffeeKarakuri()
    {
        StartCoroutine(CoKidoCoffeeKarakuri());
    }

    /// <summary>
    /// The gear starts at once, the lamp turns on with sound after 1 s, and the screen changes
    /// after another 0.5 s.
    /// </summary>
    private IEnumerator CoKidoCoffeeKarakuri()
    {
        m_CoffeeHagurumaObj.SendMessage("StartKaiten");
        yield return new WaitForSeconds(1.0f);
        SetKidoLamp();
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayLampOnSound");
        yield return new WaitForSeconds(0.5f);
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        // m_OnMarbleRendo comes from the last CoCheckHagurumaGimmic run. Screen 732 needs that run
        // to have seen flag 41 set, and anything else leads to 901.
        if(m_OnMarbleRendo)
        {
            wallObj.SendMessage("OnScreenButton",732);
        }
        else
        {
            wallObj.SendMessage("OnScreenButton",901);
        }
    }

    // OkuCoffeeMame
    private void OkuCoffeeMame()
    {
        // Only shows the placed beans; the flag and item bookkeeping are left to other code.
        m_SetCoffeeMameObj.SetActive(true);
    }

    // StartCoffeeIreru
    private void StartCoffeeIreru()
    {
        // Locks movement and hides the move, menu and item UI. DispMenuAndItem restores the menu
        // and item slot.
        ApplicationController.onMoveLock = true;
        GameObject wall = GameObject.FindWithTag("PanelWall");
        wall.SendMessage("UnDispMoveButton");
        GameObject ui = GameObject.FindWithTag("UIController");
        ui.SendMessage("UnDispMenuButton");
        GameObject itemCtrl = GameObject.FindWithTag("ItemController");
        itemCtrl.SendMessage("SetActiveItemSlot",false);
        // Flag 30 is saved before the animation, so a restore during it jumps straight to the
        // finished state: drippers hidden and cups on the table.
        ApplicationController.SaveEventInfoProc(30);

        // Mame Ching
        m_SlideTableObj.transform.localPosition = m_SlideTablePosBK;
        // The table snaps home and m_OnMoveSlideTable is cleared to match, so the next
        // MoveSlideTable call slides it out.
        m_OnMoveSlideTable = false;
        m_ConveyorBeltObj.SendMessage("MoveStartBelt");
        StartCoroutine(CoStartCoffeeIreru());
    }

    /// <summary>
    /// After 0.5 s, four 0.3 s plate moves run in sequence: the beans hide when the first plate
    /// rises, roboGet_coffee_mame appears when the second rises, and both plates return. The screen
    /// changes 1.5 s after the sequence starts.
    /// </summary>
    private IEnumerator CoStartCoffeeIreru()
    {
        yield return new WaitForSeconds(0.5f);
        Sequence seq = DOTween.Sequence();
        seq.Append(m_SosabanShooterPlateObj.transform.DOLocalMoveY(0.35f,0.3f).OnComplete(() =>
        {
            m_SetCoffeeMameObj.SetActive(false);
        }));
        seq.Append(m_ShooterMamePlateObj.transform.DOLocalMoveY(0.35f,0.3f).OnComplete(() =>
        {
            m_RoboGetCoffeeMameObj.SetActive(true);
        }));
        seq.Append(m_SosabanShooterPlateObj.transform.DOLocalMoveY(m_SosabanShooterPlatePosBK.y,0.3f));
        seq.Append(m_ShooterMamePlateObj.transform.DOLocalMoveY(m_ShooterMamePlatePosBK.y,0.3f));
        yield return new WaitForSeconds(1.5f);
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        wallObj.SendMessage("OnScreenButton",905);
    }

    // MoveSlideTable
    private void MoveSlideTable()
    {
        // Once flag 88 is saved the table never moves again, which matches SetObject leaving it
        // pulled out.
        if(ApplicationController.eventInfo[88])
        {
            return;
        }
        // Blocks calls while a 0.5 s tween runs. The lock is released in each tween's OnComplete.
        if(m_OnMoveLockSlideTable)
        {
            return;
        }
        m_OnMoveLockSlideTable = true;
        // Toggles between the authored x and -4.1034. The state flag changes at the start of the
        // tween, not at the end.
        if(m_OnMoveSlideTable)
        {
            m_OnMoveSlideTable = false;
            m_SlideTableObj.transform.DOLocalMoveX(m_SlideTablePosBK.x,0.5f).OnComplete(() =>
            {
                m_OnMoveLockSlideTable = false;
            });
        }
        else
        {
            m_OnMoveSlideTable = true;
            m_SlideTableObj.transform.DOLocalMoveX(-4.1034f,0.5f).OnComplete(() =>
            {
                // Only a slide out after flag 30 saves flag 88 and opens screen 913. Earlier
                // slides out just move the table.
                if(ApplicationController.eventInfo[30])
                {
                    ApplicationController.SaveEventInfoProc(88);
                    GameObject wallObj = GameObject.FindWithTag("PanelWall");
                    wallObj.SendMessage("OnScreenButton",913);
                }
                m_OnMoveLockSlideTable = false;
            });
        }
    }

    // GetCoffee
    private void GetCoffee()
    {
        // Hides all four cups at once. SetObject's restore shows them again only if flag 33 is
        // clear.
        for (int i = 0; i < m_BeltCoffeeCupObj.Length; i++)
        {
            m_BeltCoffeeCupObj[i].SetActive(false);
        }
    }

    // Coffee1
    private void SetCoffee1(int _eventNo)
    {
        // SetCoffeeProc returns true only when a coffee was newly placed. Taking a coffee back
        // returns false and skips the order check.
        bool ret = SetCoffeeProc(_eventNo,Const.Item.COFFEE1);
        if(!ret)
        {
            return;
        }
        // Placing the first coffee is judged correct only when, after placement, flag 34 is set
        // and flags 35 to 37 are clear. Any other state records NG.
        if(	ApplicationController.eventInfo[34] &&
            !ApplicationController.eventInfo[35] &&
            !ApplicationController.eventInfo[36] &&
            !ApplicationController.eventInfo[37])
        {
            ApplicationController.checkCoffee = Const.CheckCoffee.OK;
        }
        else
        {
            ApplicationController.checkCoffee = Const.CheckCoffee.NG;
        }
        // The verdict is written to PlayerPrefs after every placement, so the running result
        // survives a reload.
        SaveCheckCoffee();
    }

    private void SaveCheckCoffee()
    {
        // Stores checkCoffee under its own key, and Save flushes PlayerPrefs to disk at once.
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.CheckCoffee,ApplicationController.checkCoffee);
        PlayerPrefs.Save();
    }

    // Coffee2
    private void SetCoffee2(int _eventNo)
    {
        // Same as SetCoffee1, but correct means flags 34 and 35 set and flags 36 and 37 clear
        // after placement.
        bool ret = SetCoffeeProc(_eventNo,Const.Item.COFFEE2);
        if(!ret)
        {
            return;
        }
        // For example, placing coffee 2 while only flag 34 was set (so 35 becomes set) keeps OK,
        // while placing it first makes the verdict NG.
        if(	ApplicationController.eventInfo[34] &&
            ApplicationController.eventInfo[35] &&
            !ApplicationController.eventInfo[36] &&
            !ApplicationController.eventInfo[37])
        {
            ApplicationController.checkCoffee = Const.CheckCoffee.OK;
        }
        else
        {
            ApplicationController.checkCoffee = Const.CheckCoffee.NG;
        }
        SaveCheckCoffee();
    }

    // Coffee3
    private void SetCoffee3(int _eventNo)
    {
        bool ret = SetCoffeeProc(_eventNo,Const.Item.COFFEE3);
        if(!ret)
        {
            return;
        }
        if(	ApplicationController.eventInfo[34] &&
            ApplicationController.eventInfo[35] &&
            ApplicationController.eventInfo[36] &&
            !ApplicationController.eventInfo[37])
        {
        }
        else
        {
            ApplicationController.checkCoffee = Const.CheckCoffee.NG;
        }
        SaveCheckCoffee();
    }

    // Coffee4
    private void SetCoffee4(int _eventNo)
    {
        // The final placement. Success needs flags 34 to 37 all set and checkCoffee still OK from
        // the earlier placements.
        bool ret = SetCoffeeProc(_eventNo,Const.Item.COFFEE4);
        if(!ret)
        {
            return;
        }
        // When all four flags are set but checkCoffee is already NG, nothing happens and NG stays
        // saved.
        if(	ApplicationController.eventInfo[34] &&
            ApplicationController.eventInfo[35] &&
            ApplicationController.eventInfo[36] &&
            ApplicationController.eventInfo[37])
        {
            // All correct: flag 38 is saved and PanelWall shows screen 520.
            if(ApplicationController.checkCoffee == Const.CheckCoffee.OK)
            {
                ApplicationController.SaveEventInfoProc(38);
                GameObject wall = GameObject.FindWithTag("PanelWall");
                wall.SendMessage("OnScreenButton",520);
            }
        }
        else
        {
            ApplicationController.checkCoffee = Const.CheckCoffee.NG;
        }
        SaveCheckCoffee();
    }

    /// <summary>
    /// Toggles one coffee slot. If its flag is already set, the coffee goes back to the player and
    /// false is returned. Otherwise the selected coffee is placed and true is returned.
    /// </summary>
    private bool SetCoffeeProc(int _eventNo, int _itemNo)
    {
        // Removing path: the flag is cleared in memory and the whole eventInfo array is re-saved.
        // The placed object hides, the sound plays, and the item controller receives GetAgainItem
        // for the slot's own item number.
        if(ApplicationController.eventInfo[_eventNo])
        {
            ApplicationController.eventInfo[_eventNo] = false;
            // Saves the flags as one string of '0' and '1' characters, one per flag in index
            // order; for example, {true,false,true} becomes "101".
            string mojiretsu = ApplicationController.eventInfo[0] ? "1" : "0";
            for (int i = 1; i < ApplicationController.eventInfo.Length; i++)
            {
                mojiretsu += ApplicationController.eventInfo[i] ? "1" : "0";
            }
            PlayerPrefs.SetString(Const.PlayerPrefsKey.EventInfo,mojiretsu);
            PlayerPrefs.Save();
            UnDispSetItemObj(_eventNo);
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlaySetCoffeeSound");
            GameObject itemCtrl = GameObject.FindWithTag("ItemController");
            itemCtrl.SendMessage("GetAgainItem",_itemNo);
            // Returns false after a removal, so the caller skips the order check.
            return false;
        }

        // The selected coffee is found by GetItemCoffee, where 0 means no coffee is selected and
        // nothing happens. No coffee item may therefore be numbered 0.
        int itemNo = GetItemCoffee();
        // With nothing selected the slot is left as it is and no sound plays.
        if(itemNo == 0)
        {
            return false;
        }
        ApplicationController.SaveEventInfoProc(_eventNo);
        DispSetItemObj(_eventNo);
        GameObject audioCtrl2 = GameObject.FindWithTag("AudioMixerController");
        audioCtrl2.SendMessage("PlaySetCoffeeSound");
        // If the selected coffee is the slot's own item, the item controller handles it with
        // PutItem.
        if(itemNo == _itemNo)
        {
            GameObject itemCtrl = GameObject.FindWithTag("ItemController");
            itemCtrl.SendMessage("PutItem",itemNo);
        }
        else
        {
            // If another coffee was selected, the two numbers swap roles. The slot's own item is
            // marked placed, and the selected one returns to GET_ITEM. For example, with slot
            // COFFEE1 and COFFEE3 selected, COFFEE1 becomes PUT_ITEM and COFFEE3 becomes GET_ITEM.
            ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.PUT_ITEM;
            ApplicationController.itemInfo[itemNo] = Const.ItemInfo.GET_ITEM;
            ApplicationController.SaveItemInfoProc();
            // Item cells first drop any entry pointing at the selected number. They then rename
            // the slot's number to the selected one through ChangeItemInfo.
            GameObject[] itemCellObj = GameObject.FindGameObjectsWithTag("ItemCell");
            for (int i = 0; i < itemCellObj.Length; i++)
            {
                itemCellObj[i].SendMessage("DeleteItemPointingAtItemNo",itemNo);
            }
            ChangeItemInfo changeInfo = new ChangeItemInfo(_itemNo,itemNo);
            GameObject[] itemCellObj2 = GameObject.FindGameObjectsWithTag("ItemCell");
            for (int i = 0; i < itemCellObj2.Length; i++)
            {
                itemCellObj2[i].SendMessage("ReplaceItemNo",changeInfo);
            }
            // Only the first itemTBL entry holding the slot's item number is replaced and saved.
            // The break stops any later duplicates from being touched.
            for (int i = 0; i < ApplicationController.itemTBL.Length; i++)
            {
                if(ApplicationController.itemTBL[i] == _itemNo)
                {
                    ApplicationController.itemTBL[i] = itemNo;
                    ApplicationController.SaveItemTBLProc(i);
                    break;
                }
            }
            GameObject itemCtrl = GameObject.FindWithTag("ItemController");
            itemCtrl.SendMessage("SetDispArrow");
        }

        return true;
    }

    /// <summary>
    /// Checks COFFEE1 to COFFEE4 in order and returns the first one whose state is SELECT_ITEM, or
    /// 0 when none is selected.
    /// </summary>
    private int GetItemCoffee()
    {
        if(ApplicationController.itemInfo[Const.Item.COFFEE1] == Const.ItemInfo.SELECT_ITEM)
        {
            return Const.Item.COFFEE1;
        }
        if(ApplicationController.itemInfo[Const.Item.COFFEE2] == Const.ItemInfo.SELECT_ITEM)
        {
            return Const.Item.COFFEE2;
        }
        if(ApplicationController.itemInfo[Const.Item.COFFEE3] == Const.ItemInfo.SELECT_ITEM)
        {
            return Const.Item.COFFEE3;
        }
        if(ApplicationController.itemInfo[Const.Item.COFFEE4] == Const.ItemInfo.SELECT_ITEM)
        {
            return Const.Item.COFFEE4;
        }
        return 0;
    }

    // NejiHazusu
    private void NejiHazusu()
    {
        // Hides the screw. SetObject hides it the same way once flag 56 is set.
        m_SlidePicNejiObj.SetActive(false);
    }

    // SlidePicLever
    private void SlidePicLever()
    {
        // The lock is held until the lever tween completes, so the pictures receive only one
        // switch message per movement.
        if(m_OnLockSlidePic)
        {
            return;
        }
        m_OnLockSlidePic = true;

        // Going from HINT_FUNE saves flag 57 at once, then the pictures receive FuneToPackn and
        // the lever slides 0.5 s to z -1.3818.
        if (ApplicationController.slidePicLever == Const.Lever.HINT_FUNE)
        {
            ApplicationController.SaveEventInfoProc(57);
            for (int i = 0; i < m_SlidePicObj.Length; i++)
            {
                m_SlidePicObj[i].SendMessage("FuneToPackn");
            }
            // The new lever value is set and written to PlayerPrefs only in OnComplete. A restore
            // during the slide still shows the old value.
            m_SlidePicLeverObj.transform.DOLocalMoveZ(-1.3818f,0.5f).OnComplete(() =>
            {
                GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
                audioCtrl.SendMessage("PlayUnlockKeySound");
                ApplicationController.slidePicLever = Const.Lever.HINT_PACKN;
                PlayerPrefs.SetInt(Const.PlayerPrefsKey.SlidePicLever,ApplicationController.slidePicLever);
                PlayerPrefs.Save();
                m_OnLockSlidePic = false;
            });
        }
        else
        {
            for (int i = 0; i < m_SlidePicObj.Length; i++)
            {
                m_SlidePicObj[i].SendMessage("PacknToFune");
            }
            // The reverse direction saves no event flag; it only moves the lever back to -1.5969
            // and stores HINT_FUNE when done.
            m_SlidePicLeverObj.transform.DOLocalMoveZ(-1.5969f,0.5f).OnComplete(() =>
            {
                GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
                audioCtrl.SendMessage("PlayUnlockKeySound");
                ApplicationController.slidePicLever = Const.Lever.HINT_FUNE;
                PlayerPrefs.SetInt(Const.PlayerPrefsKey.SlidePicLever,ApplicationController.slidePicLever);
                PlayerPrefs.Save();
                m_OnLockSlidePic = false;
            });
        }
    }

    // OpenWashitsuPacknHako
    private void OpenWashitsuPacknHako()
    {
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHirakidoSound");
        m_WashitsuPacknHakoFutaObj.transform.DORotate(new Vector3(0,0,90),1f);
    }

    // MoveSaboten
    private void MoveSaboten()
    {
        // Raises the cactus to y 1.045 over 1 s. SetObject restores that height under flag 69.
        m_SabotenObj.transform.DOLocalMoveY(1.045f,1.0f);
    }

    // SetDispCoin
    private void SetDispCoin()
    {
        // Coin i shows while i < tenbinCoinCount. For example, count 2 shows coins 0 and 1 and
        // hides coin 2.
        for (int i = 0; i < m_TenbinCoinObj.Length; i++)
        {
            m_TenbinCoinObj[i].SetActive(i < ApplicationController.tenbinCoinCount);
        }
    }

    // MoveTenbin
    private void MoveTenbin()
    {
        // The beam rotation and both pan moves are joined, so they run together over 0.3 s to the
        // pose for the current coin count. The count must already be updated and within 0 to 3.
        Sequence seq = DOTween.Sequence();
        seq.Append(m_TenbinUdeObj.transform.DOLocalRotate(m_TenbinUde[ApplicationController.tenbinCoinCount],0.3f).OnComplete(() =>
        {
        }));
        seq.Join(m_TenbinSaraLObj.transform.DOLocalMove(m_TenbinHidari[ApplicationController.tenbinCoinCount],0.3f));
        seq.Join(m_TenbinSaraRObj.transform.DOLocalMove(m_TenbinMigi[ApplicationController.tenbinCoinCount],0.3f));
    }

    // MoveMatoHaguruma
    private void MoveMatoHaguruma()
    {
        // Hides the move buttons, shows the kunai and plays its sound. The target then falls to
        // its authored y over 2 s after a 0.5 s delay.
        GameObject wall = GameObject.FindWithTag("PanelWall");
        wall.SendMessage("UnDispMoveButton");
        m_KunaiObj.SetActive(true);

        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayKunaiSound");
        m_HagurumaMatoObj.transform.DOLocalMoveY(m_HagurumaMatoPosBK.y,2.0f).SetDelay(0.5f).OnComplete(() =>
        {
            // If the main objects already turn (flag 15), ka_haguruma_sho1 receives
            // StartCheckPoint. Otherwise the move buttons return and onMoveLock is released.
            if(ApplicationController.eventInfo[15])
            {
                m_HagurumaObj[8].SendMessage("StartCheckPoint");
            }
            else
            {
                wall.SendMessage("DispMoveButton");
                ApplicationController.onMoveLock = false;
            }
        });
    }

    // KaitenMatoHaguruma
    private void KaitenMatoHaguruma()
    {
        // Starts the target and ka_haguruma_sho2 turning and goes straight to screen 731.
        m_HagurumaMatoObj.SendMessage("StartKaiten");
        m_HagurumaSho2Obj.SendMessage("StartKaiten");
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        wallObj.SendMessage("OnScreenButton",731);
    }

    // KidoMarbleMachine
    private void KidoMarbleMachine()
    {
        // Starts the four marble objects and the rift spawner without MoveStartRift's flag checks,
        // then a coroutine pans the camera.
        m_MarbleHagurumaObj.SendMessage("StartKaiten");
        m_MarbleKaitenObj.SendMessage("StartKaiten");
        m_MarbleKaiten2Obj.SendMessage("StartKaiten");
        m_MarbleKaiten3Obj.SendMessage("StartKaiten");
        // MoveRiftGRP zeroes the spawn timer, so the first rift arrives one second after this
        // call.
        MoveRiftGRP();
        StartCoroutine(CoKidoMarbleMachineMoveScreen());
    }

    /// <summary>
    /// After 1 s the camera moves for 2 s to a fixed point. It then slides 3 s along x while
    /// rotating to (40,270,0) and easing the field of view. Screen 733 opens when the x slide ends,
    /// about 6 s after the call.
    /// </summary>
    private IEnumerator CoKidoMarbleMachineMoveScreen()
    {
        yield return new WaitForSeconds(1.0f);
        float fov = 0.0f;
        // The field of view depends on the aspect flags: 33.6 for onAspect12, 36 for onAspect919
        // and 30 otherwise. onAspect12 wins if both flags are set.
        if(ApplicationController.onAspect12)
        {
            fov = 33.6f;
        }
        else if (ApplicationController.onAspect919)
        {
            fov = 36.0f;
        }
        else
        {
            fov = 30.0f;
        }

        Sequence seq = DOTween.Sequence();
        seq.Append(Camera.main.transform.DOLocalMove(new Vector3(-10.1485f,1.623f,-10.815f),2.0f).SetEase(Ease.Linear));
        seq.Append(Camera.main.transform.DOLocalMoveX(-11.507f,3.0f).SetEase(Ease.Linear).OnComplete(() =>
        {
            GameObject wallObj = GameObject.FindWithTag("PanelWall");
            wallObj.SendMessage("OnScreenButton",733);
        }));
        seq.Join(Camera.main.transform.DOLocalRotate(new Vector3(40,270,0),3.0f).SetEase(Ease.Linear));
        // Tweens the main camera's fieldOfView through a getter and setter, joined to the x slide
        // so both take the same 3 s. Camera.main needs a camera tagged MainCamera.
        seq.Join(DOTween.To(()=>Camera.main.GetComponent<Camera>().fieldOfView,n=>Camera.main.GetComponent<Camera>().fieldOfView=n,fov,3f).SetEase(Ease.Linear));
    }

    // MoveMarbleStopPlate
    private void MoveMarbleStopPlate()
    {
        // Lowers the stop plate to y 0.79 over 1 s at constant speed. SetObject restores that
        // height when flags 15 and 41 are set.
        m_MarbleStopPlateObj.transform.DOLocalMoveY(0.79f,1f).SetEase(Ease.Linear);
        StartCoroutine(CoMarbleStopPlateMoveScreen());
    }

    private IEnumerator CoMarbleStopPlateMoveScreen()
    {
        // After the plate's 1 s move, flag 49 picks screen 753 and otherwise 751.
        yield return new WaitForSeconds(1.0f);
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        if(ApplicationController.eventInfo[49])
        {
            wallObj.SendMessage("OnScreenButton",753);
        }
        else
        {
            wallObj.SendMessage("OnScreenButton",751);
        }
    }

    // MoveRiftGRP
    private void MoveRiftGRP()
    {
        // Sets the rift group moving and restarts the spawner. The timer reset means Update's
        // first spawn comes a full second later.
        m_RiftGRPObj.SendMessage("MoveRift");
        m_SpawnRiftTimer = 0f;
        m_OnSpawnRift = true;
    }

    // DispBidamaRift
    private void DispBidamaRift()
    {
        // Each call makes a new free rift at one fixed spawn point. Only DeleteMarbleRift removes
        // them.
        GameObject riftObj = Instantiate(m_BidamaRiftPrefab);
        riftObj.transform.localPosition = new Vector3(-12.48215f,0.27682f,-8.3119f);
        riftObj.transform.localRotation = Quaternion.identity;
    }

    // SetBidama
    private void SetBidama()
    {
        GameObject wall = GameObject.FindWithTag("PanelWall");
        wall.SendMessage("UnDispMoveButton");
        // Makes a new instance at a fixed start point and stores it in m_BidamaObj, which
        // CheckPotAngo and SetGoalBidama then use.
        m_BidamaObj = Instantiate(m_BidamaPrefab);
        m_BidamaObj.transform.localPosition = new Vector3(-12.274f,0.926f,-10.8142f);
    }

    // MoveSonotaBidamaBox
    private void MoveSonotaBidamaBox()
    {
        // Tilts the box to -15 degrees on x over 1 s after 0.5 s, the pose SetObject restores
        // under flag 52.
        m_SonotaBidamaBoxObj.transform.DORotate(new Vector3(-15,0,0),1).SetDelay(0.5f);
    }

    // SetActiveMarbleCheckPoint
    private void SetActiveMarbleCheckPoint()
    {
        // Re-enables the check point that SetObject and CheckPotAngo switch off.
        m_MarbleCheckPointObj.SetActive(true);
    }

    // CheckPotAngo
    private void CheckPotAngo()
    {
        // Records the order in which the five objects came to rest, once. The check point hides
        // first, and a saved order (flag 53) just snaps the objects into place again.
        m_MarbleCheckPointObj.SetActive(false);
        if(ApplicationController.eventInfo[53])
        {
            SetGoalBidama();
            return;
        }

        // 0=Shiro 2=Kiro 3=AO 1=Cha 4=Aka
        List<BidamaInfo> bidamaInfo = new List<BidamaInfo>();
        // Collects each colour with its current z. potAngo must have exactly five entries, because
        // it is read by index from this five-item list.
        bidamaInfo.Add(new BidamaInfo(Const.BidamaColor.SHIRO,m_BidamaShiroObj.gameObject.transform.localPosition.z));
        bidamaInfo.Add(new BidamaInfo(Const.BidamaColor.CHA,m_BidamaChaObj.gameObject.transform.localPosition.z));
        bidamaInfo.Add(new BidamaInfo(Const.BidamaColor.KIRO,m_BidamaKiroObj.gameObject.transform.localPosition.z));
        bidamaInfo.Add(new BidamaInfo(Const.BidamaColor.AO,m_BidamaObj.gameObject.transform.localPosition.z));
        bidamaInfo.Add(new BidamaInfo(Const.BidamaColor.AKA,m_BidamaAkaObj.gameObject.transform.localPosition.z));

        // Sorts by ascending z, so slot 0 takes the smallest z. For example, z values Shiro -7.3,
        // Cha -7.6, Kiro -7.5, AO -7.45 and Aka -7.28 give Cha, Kiro, AO, Shiro, Aka. List.Sort is
        // not stable, so equal z values may come out in either order.
        bidamaInfo.Sort((a,b) => a.posZ.CompareTo(b.posZ));

        for (int i = 0; i < ApplicationController.potAngo.Length; i++)
        {
            ApplicationController.potAngo[i] = bidamaInfo[i].colorNo;
        }
        // The order is saved and flag 53 set before SetGoalBidama snaps every object onto the
        // exact m_BidamaPosZ slots.
        SavePotAngo();
        ApplicationController.SaveEventInfoProc(53);
        SetGoalBidama();
    }

    private void SavePotAngo()
    {
        // Concatenates each value's decimal text. For example, {4,2,3,0,1} is saved as "42301".
        // The string keeps one character per slot only while every value is a single digit.
        string pAngo = ApplicationController.potAngo[0].ToString();
        for (int i = 1; i < ApplicationController.potAngo.Length; i++)
        {
            pAngo += ApplicationController.potAngo[i].ToString();
        }
        PlayerPrefs.SetString(Const.PlayerPrefsKey.PotAngo,pAngo);
        PlayerPrefs.Save();
    }

    // DispMenuAndItem
    private void DispMenuAndItem()
    {
        // Restores the menu button and item slot that StartCoffeeIreru and OpenTobira hide.
        GameObject uiCtrl = GameObject.FindWithTag("UIController");
        uiCtrl.SendMessage("DispMenuButton");
        GameObject itemCtrl = GameObject.FindWithTag("ItemController");
        itemCtrl.SendMessage("SetActiveItemSlot",true);
    }

    // GachaMawasu
    private void GachaMawasu()
    {
        // Flag 80 is saved before the handle turns, so a restore mid-turn already recreates the
        // capsule at its resting pose.
        ApplicationController.SaveEventInfoProc(80);
        // Three steps of 0.5 s delay and 0.3 s turn bring the handle to -120, -240 and -360
        // degrees on z, with a sound after each step. Screen 841 opens after about 2.4 s.
        Sequence seq = DOTween.Sequence();
        seq.Append(m_GachaHandleObj.transform.DOLocalRotate(new Vector3(0,0,-120),0.3f).SetDelay(0.5f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayGachaGachaSound");
        }));
        seq.Append(m_GachaHandleObj.transform.DOLocalRotate(new Vector3(0,0,-240),0.3f).SetDelay(0.5f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayGachaGachaSound");
        }));
        seq.Append(m_GachaHandleObj.transform.DOLocalRotate(new Vector3(0,0,-360),0.3f).SetDelay(0.5f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayGachaGachaSound");
            GameObject wall = GameObject.FindWithTag("PanelWall");
            wall.SendMessage("OnScreenButton",841);
        }));
    }

    // DasuGachaCapsule
    private void DasuGachaCapsule()
    {
        // Spawns a capsule at the drop point with no rotation and plays the drop sound. A
        // coroutine then checks where it landed.
        GameObject capsuleObj = Instantiate(m_CapsulePrefab);
        capsuleObj.transform.localPosition = new Vector3(-10.838f,0.269f,-4.415f);
        capsuleObj.transform.localRotation = Quaternion.identity;

        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayDropCapsuleSound");
        // The capsule is passed to the coroutine because it is not kept in a field.
        StartCoroutine(CoCheckCapsulePos(capsuleObj));
    }

    private IEnumerator CoCheckCapsulePos(GameObject _obj)
    {
        // One second is allowed for the capsule to settle. If it has fallen below y 0 by then, it
        // is snapped to the same resting pose SetObject restores.
        yield return new WaitForSeconds(1.0f);
        if(_obj.transform.localPosition.y < 0)
        {
            _obj.transform.localPosition = new Vector3(-10.838f,0.09481f,-4.54906f);
            _obj.transform.localRotation = Quaternion.Euler(new Vector3(-116.954f,0,0));
        }
    }

    // OpenWaTanaHiraki
    private void OpenWaTanaHiraki()
    {
        // Slides the shelf to z 3.622 over 1 s, SetObject's pose under flag 89.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHikidashiSound");
        m_WaTanaHirakiObj.transform.DOLocalMoveZ(3.622f,1.0f);
    }

    // SetWaShikakeButton
    private void SetWaShikakeButton()
    {
        // Shows both buttons, as SetObject does once flag 83 is set.
        m_WaShikakeHakoButton2Obj.SetActive(true);
        m_WaShikakeHakoButton3Obj.SetActive(true);
    }

    // OpenWaShikakeHakoHikidashi
    private void OpenWaShikakeHakoHikidashi()
    {
        // Slides the drawer to x 3.6 over 1 s, SetObject's pose under flag 86.
        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenHikidashiSound");
        m_WaShikakeHakoHikidashiObj.transform.DOLocalMoveX(3.6f,1.0f);
    }

    // UseLastKey
    private void UseLastKey()
    {
        // The key is shown only when the first tween starts, after its 0.5 s delay. It then slides
        // 1 s to z 3.9448 and turns 0.2 s to -90 degrees on z.
        Sequence seq = DOTween.Sequence();
        seq.Append(m_UseLastKeyObj.transform.DOLocalMoveZ(3.9448f,1f).SetDelay(0.5f).OnStart(() =>
        {
            m_UseLastKeyObj.SetActive(true);
        }));
        // When the turn ends, the unlock sound plays and a coroutine started by name continues the
        // door sequence.
        seq.Append(m_UseLastKeyObj.transform.DORotate(new Vector3(0,0,-90),0.2f).OnComplete(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayUnlockKeySound");
            StartCoroutine("CoUnDispUseLastKeyObj");
        }));
    }

    private IEnumerator CoUnDispUseLastKeyObj()
    {
        // After 1.2 s the key hides and the door flap starts its 1.5 s rotation to -170 degrees on
        // x.
        yield return new WaitForSeconds(1.2f);
        m_UseLastKeyObj.SetActive(false);
        m_WaDoorHirakiObj.transform.DORotate(new Vector3(-170,0,0),1.5f);

        // The extra 1.5 s wait lets the flap finish before the camera moves.
        yield return new WaitForSeconds(1.5f);
        Vector3[] paths = new Vector3[]
        {
            new Vector3(1.934f,1.167f,3.337f),new Vector3(1.934f,1.082f,3.32445f),new Vector3(1.934f,1.013f,3.3119f),
            new Vector3(1.934f,0.946f,3.29935f),new Vector3(1.934f,0.884f,3.288f)
        };
        Sequence seq = DOTween.Sequence();
        // The camera follows five points in a straight-line path for 1 s while turning to (5,0,0).
        // Screen 673 opens when the rotation ends.
        seq.Append(Camera.main.transform.DOLocalPath(paths,1.0f,PathType.Linear,PathMode.Full3D));
        seq.Join(Camera.main.transform.DOLocalRotate(new Vector3(5,0,0),1.0f).OnComplete(() =>
        {
            GameObject wallObj = GameObject.FindWithTag("PanelWall");
            wallObj.SendMessage("OnScreenButton",673);
        }));
    }

    // TurnAmidaSuji
    private void TurnAmidaSuji()
    {
        // Flag 26 is saved first, so a restore mid-animation shows the flipped pose. The object
        // lifts to y 1.265 for 0.2 s, flips 0.3 s with a sound at the start of the flip, and
        // lowers 0.2 s to its authored y.
        ApplicationController.SaveEventInfoProc(26);
        Sequence seq = DOTween.Sequence();
        seq.Append(m_AmidaSujiObj.transform.DOLocalMoveY(1.265f,0.2f));
        seq.Append(m_AmidaSujiObj.transform.DOLocalRotate(new Vector3(0,16.851f,180),0.3f).OnStart(() =>
        {
            GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
            audioCtrl.SendMessage("PlayOpenMemoSound");
        }));
        seq.Append(m_AmidaSujiObj.transform.DOLocalMoveY(m_AmidaSujiPosBK.y,0.2f));
    }

    /// <summary>
    /// Hides the menu, the move buttons and the item slot before the door opens, so no input
    /// remains while it turns.
    /// </summary>
    private void OpenTobira()
    {
        GameObject ui = GameObject.FindWithTag("UIController");
        ui.SendMessage("UnDispMenuButton");
        GameObject wallObj = GameObject.FindWithTag("PanelWall");
        wallObj.SendMessage("UnDispMoveButton");
        GameObject itemCtrl = GameObject.FindWithTag("ItemController");
        itemCtrl.SendMessage("SetActiveItemSlot",false);

        GameObject audioCtrl = GameObject.FindWithTag("AudioMixerController");
        audioCtrl.SendMessage("PlayOpenDoorSound");
        Sequence seq = DOTween.Sequence();
        // The door turns to -90 degrees on y over 3 s. When it finishes, the UI controller
        // receives DispGameClear, and the captured ui reference is reused in the callback.
        seq.Append(m_WaDoorObj.transform.DORotate(new Vector3(0,-90,0),3f).OnComplete(() =>
        {
            ui.SendMessage("DispGameClear");
        }));
    }
}
