/*
 * Places one enemy marker on a minimap. Initialize stores the terrain size and the minimap texture
 * size. SetActivePoints turns a valid enemy's local x/z position into minimap coordinates in POS,
 * and marks the marker red and active. Reset sets index -1 and a zero position, and makes the
 * marker white and hidden.
 */
using UnityEngine;

public class UIMinimapEnemyPoint : MonoBehaviour
{
    public int EnemyIndex;
    public Vector3 POS;

    UISprite _pointSpr;
    Vector3 _currTerrainSize;
    Vector3 _miniMapTextureSize;

    public bool IsActive { get; private set; }

    public void SetActivePoints(int enemyIndex)
    {
        // If the enemy array, its entry or the entry's mValidState check fails, nothing changes
        // and the marker keeps its previous state.
        if (null == InGameManager.Instance.Enemys)
        {
            return;
        }

        if (null == InGameManager.Instance.Enemys[enemyIndex])
        {
            return;
        }

        if (InGameManager.Instance.Enemys[enemyIndex].mValidState == false)
        {
            return;
        }

        /// Validate Condition
        EnemyIndex = enemyIndex;

        // Proportional mapping: enemy x of 50 on a terrain 100 wide with a texture 256 wide gives
        // 128; world z maps to the texture's y.
        POS = new Vector3(
            (InGameManager.Instance.Enemys[EnemyIndex].transform.localPosition.x / _currTerrainSize.x) * _miniMapTextureSize.x,
            (InGameManager.Instance.Enemys[EnemyIndex].transform.localPosition.z / _currTerrainSize.z) * _miniMapTextureSize.y,
            0.0f);

        setActive(true);
    }

    public void Initialize(Vector3 terrainSize, Vector3 mapSize)
    {
        _currTerrainSize = terrainSize;
        _miniMapTextureSize = mapSize;
        initialize();
    }

    public void Reset()
    {
        reset();
    }

    void initialize()
    {
        reset();
    }

    void setActive(bool isActive)
    {
        IsActive = isActive;

        if (null != _pointSpr)
        {
            if (!isActive)
            {
                _pointSpr.color = Color.white;
            }
            else
            {
                _pointSpr.color = Color.red;
            }
        }

        UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
    }

    void reset()
    {
        EnemyIndex = -1;
        POS = Vector3.zero;
        // The sprite is fetched again on every reset, so setActive can colour it.
        _pointSpr = GetComponent<UISprite>();
        setActive(false);
    }
}
