using EngineHost;
using UnityEngine;
using Xunit;

public class RoomTests : GameTest
{
	static float Z(GameObject go) { return go.transform.localPosition.z; }

	[Fact]
	public void J05_SetRoom_RestoresPosesLampsAndVisibilityFromTheFlags()
	{
		Room r = Room.Load();
		foreach (int e in new[] { 6, 8, 41, 51, 53, 77 }) ApplicationController.eventInfo[e] = true;
		ApplicationController.potAngo = new[] { 1, 0, 3, 2, 4 };

		r.Rc.SendMessage("SetRoom");

		Assert.True(r["Yoshitsu/set_item_fune"].activeSelf);
		Assert.Equal(new Vector3(-12.1151f, 1.37f, 2.562f), r["Yoshitsu/yo_fune_dai_lockBarL"].transform.localPosition);
		Assert.Equal(1.3839f, r["Yoshitsu/yo_fune_dai_lockBarR"].transform.localPosition.y);
		Assert.True(r["Washitsu/wa_shoji_tobiraR/set_item_key_shoji"].activeSelf);
		Assert.Equal(-0.88f, Z(r["Washitsu/wa_shoji_tobiraR"]));
		Assert.True(r["KarakuriBeya/ka_haguruma_mato/set_item_kunai"].activeSelf);
		Assert.Equal(Vector3.zero, r["KarakuriBeya/ka_haguruma_mato"].transform.localPosition);
		Assert.Equal(new[] { -7.6051f, -7.52835f, -7.451973f, -7.3709f, -7.2897f },
			new[] { Z(r["bidamaCha"]), Z(r["bidamaShiro"]), Z(GameObject.FindWithTag("bidama")), Z(r["bidamaKiro"]), Z(r["bidamaAka"]) });
		Assert.Equal((Color)new Color32(56, 255, 91, 255), r["KarakuriBeya/ka_gachagacha_lamp1"].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.Equal((Color)new Color32(255, 56, 56, 255), r["KarakuriBeya/ka_gachagacha_lamp2"].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.False(r["Washitsu/wa_door/wa_door_shikake_button"].activeSelf);
	}
}
