using UnityEngine; public class FormationViewManager : MonoBehaviour {}
