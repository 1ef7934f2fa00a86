/*
 * Flies a drop-box plane in local space from a start point to an end point read from
 * Datas.ConstInfo, moving it at a fixed speed each frame and deactivating it when it arrives.
 * MoveStart must be called to place, orient and activate the plane. Entering a collider named
 * "DropBoxCreationArea" starts TerritoryUnit_DropBox's creation coroutine, unless one is already
 * running, and sets the second-plane flag.
 */
using UnityEngine;

public class TerritoryUnit_DropBoxAirPlane : TerritoryUnit
{
  private Vector3 airPlaneStartPos = new Vector3(0.0f, 0.0f, 0.0f);
  private Vector3 airPlaneDesPos = new Vector3(0.0f, 0.0f, 0.0f);
  private bool isMoveAirPlane;
  private float airPlaneSpeed;
  private float timeSpan;
  private const float checkTime = 0.3f;

  public bool IsMoveAirPlane
  {
    get
    {
      return this.isMoveAirPlane;
    }
  }

  private void Awake()
  {
    // Each stored coordinate is scaled by 0.0001; for example, a stored 20000 becomes 2.0.
    this.airPlaneStartPos = new Vector3(Datas.ConstInfo.DropboxPlaneStart.First * 0.0001f, Datas.ConstInfo.DropboxPlaneStart.Second * 0.0001f, Datas.ConstInfo.DropboxPlaneStart.Third * 0.0001f);
    this.airPlaneDesPos = new Vector3(Datas.ConstInfo.DropboxPlaneEnd.First * 0.0001f, Datas.ConstInfo.DropboxPlaneEnd.Second * 0.0001f, Datas.ConstInfo.DropboxPlaneEnd.Third * 0.0001f);
    this.airPlaneSpeed = Datas.ConstInfo.DropboxPlaneSpeed;
  }

  public override void Hide()
  {
  }

  public override void Show()
  {
  }

  protected override void BindComponents()
  {
  }

  private void OnTriggerEnter(Collider other)
  {
    if (!((Object) ((Component) ((Component) other).transform).gameObject).name.Equals("DropBoxCreationArea"))
      return;
    if (!TerritoryUnit_DropBox.IsDropBoxCreating)
      this.StartCoroutine(TerritoryUnit_DropBox.UpdateDropBox_co(this));
    // The flag is set on every entry into the area, even when no coroutine is started.
    TerritoryUnit_DropBox.IsSecondAirPlaneEnable = true;
  }

  private void Update()
  {
    if (!this.isMoveAirPlane)
      return;
    this.timeSpan += Time.deltaTime;
    // Movement starts only after timeSpan passes 0.3 seconds. timeSpan is not reset until arrival,
    // so every later frame moves the plane.
    if (this.timeSpan <= checkTime)
      return;
    float step = this.airPlaneSpeed * Time.deltaTime;
    this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, this.airPlaneDesPos, step);
    // MoveTowards never overshoots, so the position eventually equals the target exactly.
    // Deactivating the plane then stops Update.
    if (!(this.transform.localPosition == this.airPlaneDesPos))
      return;
    this.isMoveAirPlane = false;
    ((Component) this).gameObject.SetActive(false);
    this.timeSpan = 0.0f;
  }

  public void MoveStart()
  {
    ((Component) this).gameObject.SetActive(true);
    this.isMoveAirPlane = true;
    this.transform.localPosition = this.airPlaneStartPos;
    Vector3 travelDirection = this.airPlaneDesPos - this.airPlaneStartPos;
    travelDirection.Normalize();
    // The plane is turned to face its direction of travel before it moves.
    Quaternion quaternion = Quaternion.LookRotation(travelDirection);
    this.transform.rotation = quaternion;
    AudioSource planeAudio = this.gameObject.GetComponent<AudioSource>();
    if (!(planeAudio != null))
      return;
    // The plane's AudioSource is enabled only while the SFX option is on.
    if (!AudioManager.Instance.GetPlaySFXOption())
      planeAudio.enabled = false;
    else
      planeAudio.enabled = true;
  }
}
