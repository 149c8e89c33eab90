/*
 * Empty class that PlayerData sends through TypeEventSystem after energy or tips-card changes.
 */
using QFramework;
using UnityEngine;

public class GameUpdateInfo
{
}
