/*
 * Shows one tile of an atlas split into horizontalCount by verticalCount cells on a four-vertex
 * quad by rewriting the mesh UVs. Awake builds base UVs for the top-left cell, and Start moves the
 * original UVs to uv2 and installs the base ones. UpdateLevel waits one frame, then shifts the
 * base UVs by the chosen tile's column and row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TileUVSelector : MonoBehaviour
{ 
    public int horizontalCount = 1;
    public int verticalCount = 1;

    Mesh mesh;
    public int tileIndex;
    float tileSizeX;
    float tileSizeY;
    Vector2[] defUVs;
    Vector2[] newUVs;

    void Awake()
    {
        InitVariable();
    }

    void Start () 
    {
        mesh.uv2 = mesh.uv;
        mesh.uv = defUVs;
	}

    void InitVariable()
    {
        tileSizeX = 1f / horizontalCount;
        tileSizeY = 1f / verticalCount;
        mesh = GetComponent<MeshFilter>().mesh;
        var vertices = mesh.vertices;

        // Only the first four entries are filled, matching a quad's vertex order; UpdateLevel also
        // touches only four.
        defUVs = new Vector2[vertices.Length];

        // 임시좌표<-사각형의 좌표
        defUVs[ 0 ] = new Vector2(0f, 1f - tileSizeY);
        defUVs[ 1 ] = new Vector2(tileSizeX, 1f);
        defUVs[ 2 ] = new Vector2(tileSizeX, 1f - tileSizeY);
        defUVs[ 3 ] = new Vector2(0f, 1f);
        newUVs = new Vector2[vertices.Length];
    }

    public void SetTileIndex(int pIndex)
    {
        tileIndex = pIndex;
        if (gameObject.activeInHierarchy)
            StartCoroutine(UpdateLevel());
        else
            UpdateLevel();
    }

    void OnEnable()
    {
        StartCoroutine(UpdateLevel());
    }

    IEnumerator UpdateLevel()
    {
        yield return null;
        // 패턴을 그릴 때 이미지 영역에 대한 값이 필요하다.
        int uIndex = tileIndex % horizontalCount;
        // tileIndex * tileSizeX equals tileIndex / horizontalCount, the row. With 4 columns and 4
        // rows, tile 6 gives column 2 and row 1, which offsets the UVs 0.5 right and 0.25 down.
        int vIndex = (int)System.Math.Truncate(tileIndex * tileSizeX);

        float offset_h = uIndex * tileSizeX;
        float offset_v = vIndex * tileSizeY;

        // 선택된 부분에 대한 영역의 포인터를 설정
        for (int i = 0; i < 4; i++)
            newUVs[ i ].Set(defUVs[ i ].x + offset_h, defUVs[ i ].y - offset_v);
        // 텍스쳐에 해당 부분만 그릴수 있도록 설정
        mesh.uv = newUVs;
    }
}
