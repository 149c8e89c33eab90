/*
 * Declares an empty class with no fields, properties or methods.
 */
using QFramework;
using UnityEngine;

public class GameShowSignInUI
{
}
