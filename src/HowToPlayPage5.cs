/*
 * Adds nothing of its own; every behavior comes from HowToPlayPage.
 */
using UnityEngine;

public class HowToPlayPage5 : HowToPlayPage
{
}
