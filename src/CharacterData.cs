/*
 * Defines the data for one character: a name, a portrait, groups of dialogue lines and four order
 * strings that OrderReceptionManager copies into Order once the dialogue ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DialogueSet
{
    public string SetName;
    [TextArea(2, 5)]
    public string[] Lines;
}

[Serializable]
[CreateAssetMenu(fileName = "NewCharacter", menuName = "Game/Character")]
public class CharacterData : ScriptableObject
{
    public string CharacterName;
    public Sprite Portrait;
    public List<DialogueSet> DialogueSets;
    public List<DialogueSet> PositiveSets;
    public List<DialogueSet> NegativeSets;
    public string Bubble;
    public string Base;
    public string Extra;
    public string Topping;
}
