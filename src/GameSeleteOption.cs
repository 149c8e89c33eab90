/*
 * Class that carries one integer, optionNum, which callers set and read.
 */
using QFramework;
using UnityEngine;

public class GameSeleteOption
{
    public int optionNum { get; set; }
}
