using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a pool of straight bullets per slot. InitBullet fills a slot; LaunchBullet fires one
/// inactive bullet of that slot from its fire point, or nothing when all of them are out.
/// </summary>
public class StraightBulletManager : MonoBehaviour
{
    // Created on first use, so an Instantiate'd copy never shares its pools with the original.
    private Dictionary<int, List<Straight_Bullet>> bullets;
    private Dictionary<int, Transform> firePoints;

    public void InitBullet(GameObject _bullet, Transform _firePoint, int _count, float _speed, float _atk, EnumData.bulletDisplay _display, string _tag, int _index)
    {
        if (bullets == null)
        {
            bullets = new Dictionary<int, List<Straight_Bullet>>();
            firePoints = new Dictionary<int, Transform>();
        }
        List<Straight_Bullet> list = new List<Straight_Bullet>();
        for (int i = 0; i < _count; i++)
        {
            GameObject go = (GameObject)Instantiate(_bullet, _firePoint.position, _firePoint.rotation);
            go.tag = _tag;
            Straight_Bullet b = go.GetComponent<Straight_Bullet>();
            if (b == null)
            {
                b = go.AddComponent<Straight_Bullet>();
            }
            b.ATK = _atk;
            b.speed = _speed;
            // The prefab may hold one child per look, named after EnumData.bulletDisplay; only
            // the chosen one is shown.
            if (go.transform.Find(_display.ToString()) != null)
            {
                for (int j = 0; j < go.transform.childCount; j++)
                {
                    Transform child = go.transform.GetChild(j);
                    child.gameObject.SetActive(child.name == _display.ToString());
                }
            }
            go.SetActive(false);
            list.Add(b);
        }
        bullets[_index] = list;
        firePoints[_index] = _firePoint;
    }

    public void LaunchBullet(int _index)
    {
        if (bullets == null || !bullets.ContainsKey(_index))
        {
            return;
        }
        List<Straight_Bullet> list = bullets[_index];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && !list[i].gameObject.activeSelf)
            {
                list[i].transform.position = firePoints[_index].position;
                list[i].transform.rotation = firePoints[_index].rotation;
                list[i].gameObject.SetActive(true);
                return;
            }
        }
    }
}
