/*
 * Declares an empty class that holds no data or behaviour.
 */
using QFramework;
using UnityEngine;

public class GameShowCollectUI
{
}
