/*
 * This builds one fixed morph animation in Start and hands it to the MorphTargets component on the
 * same object when PlayAnimation is called. The animation is a list of 33 Morph steps. Each step
 * names an attribute index, a start value and a target value, a duration and a delay. Most steps
 * last 0.2083 s and start at multiples of 0.2083 s, so the steps form a timeline that runs to
 * about 2.08 s.
 */
using UnityEngine;

public class SpringPlatformAnimations : MonoBehaviour {
	MorphTargets morphT;
	/// <summary>
	/// There is one slot, so the only valid argument to PlayAnimation is 0.
	/// </summary>
	public MorphAnimation[] animations = new MorphAnimation[1];
	// Use this for initialization
	void Start () {
		// The MorphTargets component must be on the same object, because PlayAnimation uses this
		// reference.
		morphT = GetComponent<MorphTargets>();

		// Entries 0 to 32 are all filled below, and a Morph in the array left unset would be null.
		Morph[] m0 = new Morph[33];
		
		// m0
		m0[0] = new Morph();
		// Entries 0 to 4 cover attributes 0 to 4 with zero duration and zero delay. They give
		// attribute 0 the value 0.1 and the other four the value 0.
		m0[0].attribute = 0;
		m0[0].origValue = 0.0f;
		m0[0].targetValue = 0.1f;
		m0[0].timeToMorph = 0.0f;
		m0[0].delay = 0.0f;
		m0[0].timeEllapsed = 0.0f;
		// m1
		m0[1] = new Morph();
		m0[1].attribute = 1;
		m0[1].origValue = 0.0f;
		m0[1].targetValue = 0.0f;
		m0[1].timeToMorph = 0.0f;
		m0[1].delay = 0.0f;
		m0[1].timeEllapsed = 0.0f;
		// m2
		m0[2] = new Morph();
		m0[2].attribute = 2;
		m0[2].origValue = 0.0f;
		m0[2].targetValue = 0.0f;
		m0[2].timeToMorph = 0.0f;
		m0[2].delay = 0.0f;
		m0[2].timeEllapsed = 0.0f;
		// m3
		m0[3] = new Morph();
		m0[3].attribute = 3;
		m0[3].origValue = 0.0f;
		m0[3].targetValue = 0.0f;
		m0[3].timeToMorph = 0.0f;
		m0[3].delay = 0.0f;
		m0[3].timeEllapsed = 0.0f;
		// m4
		m0[4] = new Morph();
		m0[4].attribute = 4;
		m0[4].origValue = 0.0f;
		m0[4].targetValue = 0.0f;
		m0[4].timeToMorph = 0.0f;
		m0[4].delay = 0.0f;
		m0[4].timeEllapsed = 0.0f;
		// m5
		m0[5] = new Morph();
		m0[5].attribute = 0;
		m0[5].origValue = 0.0f;
		// The first timed step starts at delay 0 and moves attribute 0 from 0 to 1.5 while
		// attribute 3 goes from 0 to 1.2.
		m0[5].targetValue = 1.5f;
		m0[5].timeToMorph = 0.2083f;
		m0[5].delay = 0.0f;
		m0[5].timeEllapsed = 0.0f;
		// m6
		m0[6] = new Morph();
		m0[6].attribute = 3;
		m0[6].origValue = 0.0f;
		m0[6].targetValue = 1.2f;
		m0[6].timeToMorph = 0.2083f;
		m0[6].delay = 0.0f;
		m0[6].timeEllapsed = 0.0f;
		// m7
		m0[7] = new Morph();
		m0[7].attribute = 0;
		// Each later step for an attribute starts where the previous one ended, one step length
		// (0.2083 s) later. For example, attribute 0 goes 1.5 to 0.3 between 0.2083 and 0.4167 s,
		// then 0.3 to 1 up to 0.625 s. Its swings shrink from 1.5 to 0.3 to 1 to 0.4 to 0.7 to 0.5
		// to 0.6.
		m0[7].origValue = 1.5f;
		m0[7].targetValue = 0.3f;
		m0[7].timeToMorph = 0.2083f;
		m0[7].delay = 0.2083f;
		m0[7].timeEllapsed = 0.0f;
		// m8
		m0[8] = new Morph();
		m0[8].attribute = 3;
		m0[8].origValue = 1.2f;
		m0[8].targetValue = 0.0f;
		m0[8].timeToMorph = 0.2083f;
		m0[8].delay = 0.2083f;
		m0[8].timeEllapsed = 0.0f;
		// m9
		m0[9] = new Morph();
		// Attribute 1 rises to 0.05 and then to 0.3 before falling back to 0 at about 0.83 s.
		m0[9].attribute = 1;
		m0[9].origValue = 0.0f;
		m0[9].targetValue = 0.05f;
		m0[9].timeToMorph = 0.2083f;
		m0[9].delay = 0.2083f;
		m0[9].timeEllapsed = 0.0f;
		// m10
		m0[10] = new Morph();
		m0[10].attribute = 0;
		m0[10].origValue = 0.3f;
		m0[10].targetValue = 1f;
		m0[10].timeToMorph = 0.2083f;
		m0[10].delay = 0.4167f;
		m0[10].timeEllapsed = 0.0f;
		// m11
		m0[11] = new Morph();
		// Attribute 4 peaks at 0.3 around 0.625 s and later makes a smaller rise to 0.12 between
		// 1.25 and 1.4583 s.
		m0[11].attribute = 4;
		m0[11].origValue = 0.0f;
		m0[11].targetValue = 0.3f;
		m0[11].timeToMorph = 0.2083f;
		m0[11].delay = 0.4167f;
		m0[11].timeEllapsed = 0.0f;
		// m12
		m0[12] = new Morph();
		m0[12].attribute = 1;
		m0[12].origValue = 0.05f;
		m0[12].targetValue = 0.3f;
		m0[12].timeToMorph = 0.2083f;
		m0[12].delay = 0.4167f;
		m0[12].timeEllapsed = 0.0f;
		// m13
		m0[13] = new Morph();
		m0[13].attribute = 0;
		m0[13].origValue = 1f;
		m0[13].targetValue = 0.4f;
		m0[13].timeToMorph = 0.2083f;
		m0[13].delay = 0.625f;
		m0[13].timeEllapsed = 0.0f;
		// m14
		m0[14] = new Morph();
		m0[14].attribute = 4;
		m0[14].origValue = 0.3f;
		m0[14].targetValue = 0.0f;
		m0[14].timeToMorph = 0.2083f;
		m0[14].delay = 0.625f;
		m0[14].timeEllapsed = 0.0f;
		// m15
		m0[15] = new Morph();
		m0[15].attribute = 1;
		m0[15].origValue = 0.3f;
		m0[15].targetValue = 0.0f;
		m0[15].timeToMorph = 0.2083f;
		m0[15].delay = 0.625f;
		m0[15].timeEllapsed = 0.0f;
		// m16
		m0[16] = new Morph();
		m0[16].attribute = 0;
		m0[16].origValue = 0.4f;
		m0[16].targetValue = 0.7f;
		m0[16].timeToMorph = 0.2083f;
		m0[16].delay = 0.8333f;
		m0[16].timeEllapsed = 0.0f;
		// m17
		m0[17] = new Morph();
		m0[17].attribute = 3;
		m0[17].origValue = 0.0f;
		m0[17].targetValue = 0.2f;
		m0[17].timeToMorph = 0.2083f;
		m0[17].delay = 0.8333f;
		m0[17].timeEllapsed = 0.0f;
		// m18
		m0[18] = new Morph();
		// Attribute 2 only starts moving at 0.8333 s, and like attribute 3 it makes two small
		// rises, to 0.2 and then to 0.05.
		m0[18].attribute = 2;
		m0[18].origValue = 0.0f;
		m0[18].targetValue = 0.2f;
		m0[18].timeToMorph = 0.2083f;
		m0[18].delay = 0.8333f;
		m0[18].timeEllapsed = 0.0f;
		// m19
		m0[19] = new Morph();
		m0[19].attribute = 0;
		m0[19].origValue = 0.7f;
		m0[19].targetValue = 0.5f;
		m0[19].timeToMorph = 0.2083f;
		m0[19].delay = 1.0417f;
		m0[19].timeEllapsed = 0.0f;
		// m20
		m0[20] = new Morph();
		m0[20].attribute = 3;
		m0[20].origValue = 0.2f;
		m0[20].targetValue = 0.0f;
		m0[20].timeToMorph = 0.2083f;
		m0[20].delay = 1.0417f;
		m0[20].timeEllapsed = 0.0f;
		// m21
		m0[21] = new Morph();
		m0[21].attribute = 2;
		m0[21].origValue = 0.2f;
		m0[21].targetValue = 0.0f;
		m0[21].timeToMorph = 0.2083f;
		m0[21].delay = 1.0417f;
		m0[21].timeEllapsed = 0.0f;
		// m22
		m0[22] = new Morph();
		m0[22].attribute = 0;
		m0[22].origValue = 0.5f;
		m0[22].targetValue = 0.6f;
		m0[22].timeToMorph = 0.2083f;
		m0[22].delay = 1.25f;
		m0[22].timeEllapsed = 0.0f;
		// m23
		m0[23] = new Morph();
		m0[23].attribute = 4;
		m0[23].origValue = 0.0f;
		m0[23].targetValue = 0.12f;
		m0[23].timeToMorph = 0.2083f;
		m0[23].delay = 1.25f;
		m0[23].timeEllapsed = 0.0f;
		// m24
		m0[24] = new Morph();
		m0[24].attribute = 1;
		m0[24].origValue = 0.0f;
		m0[24].targetValue = 0.06f;
		// This step lasts 0.625 s, three step lengths, so it ends at 1.4583 s. That is exactly
		// when entry 27 takes attribute 1 from 0.06 back to 0.
		m0[24].timeToMorph = 0.625f;
		m0[24].delay = 0.8333f;
		m0[24].timeEllapsed = 0.0f;
		// m25
		m0[25] = new Morph();
		m0[25].attribute = 0;
		m0[25].origValue = 0.6f;
		// The start and target values are equal here, so attribute 0 holds at 0.6 for this step.
		m0[25].targetValue = 0.6f;
		m0[25].timeToMorph = 0.2083f;
		m0[25].delay = 1.4583f;
		m0[25].timeEllapsed = 0.0f;
		// m26
		m0[26] = new Morph();
		m0[26].attribute = 4;
		m0[26].origValue = 0.12f;
		m0[26].targetValue = 0.0f;
		m0[26].timeToMorph = 0.2083f;
		m0[26].delay = 1.4583f;
		m0[26].timeEllapsed = 0.0f;
		// m27
		m0[27] = new Morph();
		m0[27].attribute = 1;
		m0[27].origValue = 0.06f;
		m0[27].targetValue = 0.0f;
		m0[27].timeToMorph = 0.2083f;
		m0[27].delay = 1.4583f;
		m0[27].timeEllapsed = 0.0f;
		// m28
		m0[28] = new Morph();
		m0[28].attribute = 0;
		m0[28].origValue = 0.5f;
		m0[28].targetValue = 0.55f;
		m0[28].timeToMorph = 0.2083f;
		m0[28].delay = 1.6667f;
		m0[28].timeEllapsed = 0.0f;
		// m29
		m0[29] = new Morph();
		m0[29].attribute = 3;
		m0[29].origValue = 0.0f;
		m0[29].targetValue = 0.05f;
		m0[29].timeToMorph = 0.2083f;
		m0[29].delay = 1.6667f;
		m0[29].timeEllapsed = 0.0f;
		// m30
		m0[30] = new Morph();
		m0[30].attribute = 2;
		m0[30].origValue = 0.0f;
		m0[30].targetValue = 0.05f;
		m0[30].timeToMorph = 0.2083f;
		m0[30].delay = 1.6667f;
		m0[30].timeEllapsed = 0.0f;
		// m31
		m0[31] = new Morph();
		m0[31].attribute = 3;
		m0[31].origValue = 0.05f;
		m0[31].targetValue = 0.0f;
		m0[31].timeToMorph = 0.2083f;
		// The last two steps start at 1.875 s and end near 2.083 s, which returns attributes 3 and
		// 2 to 0.
		m0[31].delay = 1.875f;
		m0[31].timeEllapsed = 0.0f;
		// m32
		m0[32] = new Morph();
		m0[32].attribute = 2;
		m0[32].origValue = 0.05f;
		m0[32].targetValue = 0.0f;
		m0[32].timeToMorph = 0.2083f;
		m0[32].delay = 1.875f;
		m0[32].timeEllapsed = 0.0f;

		MorphAnimation m00 = new MorphAnimation();
		m00.morphs = m0;
		// The animation is stored in slot 0 and nothing else fills the array here.
		animations[0] = m00;
	}
	
	public void PlayAnimation (int an) {
		// The morph list is passed as is, and an index other than 0 is outside the one-slot array.
		morphT.AddAnimation(animations[an].morphs);
	}
}
