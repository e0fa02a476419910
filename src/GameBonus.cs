/*
 * Declares GameBonus, a class with no fields or methods.
 */
using System;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class GameBonus
{
}
