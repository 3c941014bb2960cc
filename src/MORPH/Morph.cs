//a change of one attribute of MorphTargets, from origValue to targetValue in timeToMorph seconds after delay
[System.Serializable]
public struct Morph
{
	public int attribute;
	public float origValue;
	public float targetValue;
	public float timeToMorph;
	public float delay;
	public float timeEllapsed;
}
