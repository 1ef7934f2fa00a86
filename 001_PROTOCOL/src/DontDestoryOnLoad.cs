using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// UI도 DontDestroy하려고 둘 때 사용한다.
/// </summary>
public class DontDestoryOnLoad : MonoBehaviour
{
    private int count = 0;

    private bool isActive;

    /// <summary>
    /// Unsubscribed in OnDestroy, because SceneManager events are static and would keep calling a
    /// destroyed object.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        SceneManager.activeSceneChanged += OnSceneChange;
        SceneManager.sceneUnloaded += OnUnloaded;
    }

    void OnEnable()
    {
        count++;
    }

    void OnDestroy()
    {
        SceneManager.activeSceneChanged -= OnSceneChange;
        SceneManager.sceneUnloaded -= OnUnloaded;
    }

    // 로딩씬으로 넘어갈 때 삭제애니메이션을 실행하지 않는다
    // 실행하나 안하나 똑같기 때문에
    // 로딩씬으로 넘어가 다시 GameScene이 로드될 때 해당 오브젝트를 삭제하고 다시 연출로 만든다.
    private void OnUnloaded(Scene scene)
    {
        // Remembers whether the object was shown when a game scene unloads. Only then does
        // OnSceneChange reactivate it on entering GameSceneEmpty.
        if (string.Equals(scene.name, "GameScene") || string.Equals(scene.name, "GameSceneEmpty"))
        {
            isActive = gameObject.activeSelf;
            if (isActive)
                gameObject.SetActive(false);
        }
    }

    //컨티뉴로 바꼈을때
    // GameSceneEmpty상태 일때는 비활성화
    //전투 씬 돌입했을 때
    // GameScene상태 일때는 활성화
    public void OnSceneChange(Scene old, Scene current)
    {
        if (string.Equals(current.name, "GameSceneEmpty") && isActive)
            gameObject.SetActive(true);
    }
}
