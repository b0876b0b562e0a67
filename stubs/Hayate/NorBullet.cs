// Stand-in for the Hayate bullet plug-in: its normal bullet, whose atk NpcAI takes off on a "HeroNormalBullet" hit.
using UnityEngine;

namespace Hayate
{
    public class NorBullet : MonoBehaviour
    {
        public int atk;
    }
}
