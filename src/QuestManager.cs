/*
 * A behaviour with no members; the scene adds it to Questmanager.
 */
using UnityEngine;

public class QuestManager : MonoBehaviour {
}
