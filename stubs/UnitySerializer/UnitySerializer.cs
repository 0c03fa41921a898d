// Stand-in for Unity Serializer (Whydoidoit): its markers. The game's own save code does the saving.
using System;
using UnityEngine;

public sealed class SerializeThis : Attribute {}
public sealed class SerializeAll : Attribute {}

public class StoreInformation : MonoBehaviour {}
