using System;
using System.Collections.Generic;
using UnityEngine;

// What each food or activity does, indexed by idModifier; the scene fills the list.
[Serializable]
public class Modifier {
  public int coinCost, hungerValue, energyValue, healthValue, happinessValue, weightValue;
}

public class ModifiersDatabase : MonoBehaviour {
  public List<Modifier> Modifiers = new List<Modifier>();
}
