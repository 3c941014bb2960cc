//the morphs played together by MorphTargets.AddAnimation
[System.Serializable]
public class MorphAnimation
{
	public Morph[] morphs;
}
