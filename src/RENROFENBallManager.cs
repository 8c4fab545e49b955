/*
 * Moves a volleyball along arcs and reacts to player actions. Action takes an integer code that
 * matches the Actions enum and routes it to a handler. The handler scatters the requested target
 * by precision, picks an apex height, adjusts angVelocity and passes the result to ChangeMovement.
 * Each frame, Update advances currentAngle and sets the height to sin(currentAngle) times
 * currentMaxHeight while moving x and z. It also checks the net band and ground contact, where the
 * ball may bounce once, report Ponto upward and roll to rest in StopMovement. Coroutines drive the
 * glow, hit flashes, ground marks and cracks, and Update also records or replays ball poses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class RENROFENBallManager : MonoBehaviour
{
  /// <summary>
  /// Action switches on the plain integers of these members, so a renumbered member no longer
  /// reaches its handler unless the matching case in Action is changed too.
  /// </summary>
  public enum Actions
  {
    Toque = 0,
    Manchete = 1,
    Pulo = 2,
    Cortada = 3,
    Saque = 4,
    Bloqueio = 5,
    IAGo = 6,
    IADontGo = 7,
    PutBall = 8,
    SaqueNormal = 9,
    SaqueViagem1 = 10,
    SaqueViagem2 = 11,
    MudaQuadrante = 12,
    StopBall = 13,
    Peixinho = 14,
    CortadaChao = 15,
    BloqueioQuase = 16,
    PeixinhoQuase = 17,
    Largadinha = 18,
  }

  public BallClass ball;

  public GameObject ballObject;

  public Transform ballTransform;

  public GameObject ballShadow;

  private Transform ballShadowTransform;

  /// <summary>
  /// Sign factor for spinning: StopMovement sets it to -1, 1 or 0, opposite to the sign of
  /// xVelocity.
  /// </summary>
  private float rotateSpeed;

  /// <summary>
  /// Spin magnitude multiplied into RotateBall; StopMovement re-rolls it at random.
  /// </summary>
  private float rotate;

  private int currentAction;

  public RedeAnimation scriptRede;

  public GameObject hitEffect;

  public GameObject glowEffect;

  public GameObject somDeBomba;

  public Texture[] ballTextures;

  /// <summary>
  /// Height change of the last UpdateBallPosition frame, that is, the new sine height minus the
  /// previous y.
  /// </summary>
  public float yVelocity;

  public Transform cameraToLook;

  public GameObject baseCircle;

  /// <summary>
  /// While true, BallShine keeps its glow alive; every hitting action except LevantaViagem and
  /// RaiseBall clears it, which ends the glow.
  /// </summary>
  private bool shine;

  /// <summary>
  /// pos1 to pos4 latch once when |currentAngle| comes within 0.2 below the matching entry of
  /// ball.angles and targetT is high enough.
  /// </summary>
  private bool pos1;

  private bool pos2;

  private bool pos3;

  private bool pos4;

  /// <summary>
  /// Highest angle checkpoint allowed to latch: targetT 1 allows pos1 and pos2 only.
  /// </summary>
  private int targetT;

  public GameObject gemidos;

  public AudioClip[] soundsGemidos;

  public GameObject[] effects;

  /// <summary>
  /// lastAngVelocity and scorePoint keep the speed and landing point from the moment the first
  /// bounce begins.
  /// </summary>
  public float lastAngVelocity;

  public Vector3 scorePoint;

  public GameObject cam;

  public bool stoping;

  /// <summary>
  /// Set by StopBall to cut the rolling loop in StopMovement short.
  /// </summary>
  public bool stopNow;

  /// <summary>
  /// Ground bounces taken in the current rally; StopMovement resets it to 0.
  /// </summary>
  private int ciclos;

  public bool playingReplay;

  private Replay replay;

  private Vector3 rotateAxis;

  /// <summary>
  /// When false, Update does nothing at all, which DestroiBola relies on.
  /// </summary>
  public bool ativo = true;

  public bool recordReplay;

  public AudioClip[] ballSounds;

  /// <summary>
  /// Crack objects from hard landings; they outlive their fade and stay until DestroyRachaduras.
  /// </summary>
  private List<GameObject> rachadurasList = new List<GameObject>();

  private void Start()
  {
    this.shine = false;
    // Recording starts by default; Update records only while no replay is playing.
    this.recordReplay = true;
  }

  public void DestroiBola()
  {
    // Cleared before the objects are destroyed so later Update calls skip the ball and shadow
    // transforms.
    this.ativo = false;
    UnityEngine.Object.Destroy(this.ballObject);
    UnityEngine.Object.Destroy(this.ballShadow);
  }

  private void Update()
  {
    if (this.ativo)
    {
      // The replay path and the live path are exclusive: while replaying, the ball's own motion
      // below is skipped and the replay drives the transform.
      if (!this.playingReplay && this.recordReplay)
      {
        BehaviourState behaviourState = new BehaviourState(this.ballTransform.position, this.ballTransform.rotation, "none", 0f);
        this.replay.Record(behaviourState);
      }
      else if (this.playingReplay)
      {
        this.replay.Play();
      }
      if (this.ball.ballMoving && !this.playingReplay)
      {
        // Order matters: the angle is advanced first, so the position uses this frame's angle.
        this.UpdateProgressionAngle();
        this.UpdateBallPosition();
        this.RotateBall();
      }
      // Trail particles show only for fast horizontal travel, above 2 units per second in either
      // direction.
      if (Mathf.Abs(this.ball.xVelocity) > 2f)
      {
        this.ball.particle.emit = true;
      }
      else
      {
        this.ball.particle.emit = false;
      }
      // The shadow copies x and z but stays on a fixed floor height.
      this.ballShadowTransform.position = new Vector3(this.ballTransform.position.x, -0.1914117f, this.ballTransform.position.z);
    }
  }

  public void StopReplay()
  {
    this.replay.StopReplay();
    this.playingReplay = false;
  }

  private void RotateBall()
  {
    if (this.ball.ballMoving)
    {
      // Scales by Time.deltaTime so spin speed does not depend on frame rate.
      this.ballTransform.Rotate(this.rotateSpeed * this.rotateAxis * Time.deltaTime * this.rotate);
    }
  }

  private void UpdateBallPosition()
  {
    if (this.ball.ballMoving)
    {
      // Horizontal steps are scaled by |angVelocity|, so the same value sets how fast the arc
      // rises and falls and how fast the ball crosses the court.
      float num = this.ballTransform.position.x + this.ball.xVelocity * Mathf.Abs(this.ball.angVelocity) * Time.deltaTime;
      float num2 = this.ballTransform.position.z + this.ball.zVelocity * Mathf.Abs(this.ball.angVelocity) * Time.deltaTime;
      // Height follows a sine over currentAngle: 0 at launch, the full currentMaxHeight at about
      // 1.57 and back to 0 near 3.14, where UpdateProgressionAngle treats it as ground contact.
      float num3 = Mathf.Sin(this.ball.currentAngle) * this.ball.currentMaxHeight;
      this.yVelocity = num3 - this.ballTransform.position.y;
      this.ballTransform.position = new Vector3(num, num3, num2);
      // Net band: x between -0.5 and 0.5. Each flag below is cleared after use, so it acts once
      // even though the ball stays in the band for several frames.
      if (this.ballTransform.position.x < 0.5f && this.ballTransform.position.x > -0.5f)
      {
        if (this.ball.willHitNet)
        {
          this.scriptRede.PlayAnim(this.ball.finalPoint.x > 0f);
          // Net rebound: the ball keeps its current height and heads back to the other side, with
          // x mirrored and stretched by 1.65 and z shortened by 0.7. For example, finalPoint (4,
          // _, 2) gives a new target of (-6.6, y, 1.4).
          this.ChangeMovement(new Vector3(-this.ball.finalPoint.x * 1.65f, this.ballTransform.position.y, this.ball.finalPoint.z * 0.7f), true, true);
          this.ball.willHitNet = false;
        }
        else if (this.ball.willPlaf)
        {
          // A fast ball loses 30% of its speed on this path; 2.0 becomes 1.4.
          if (this.ball.angVelocity > 1.6f)
          {
            this.ball.angVelocity *= 0.7f;
          }
          this.scriptRede.PlayAnim(this.ball.finalPoint.x > 0f);
          // The target keeps the sign of finalPoint.x at 35% of its distance, so the ball lands
          // short on its original side.
          this.ChangeMovement(new Vector3(this.ball.finalPoint.x * 0.35f, this.ballTransform.position.y * 1.08f, this.ball.finalPoint.z * 0.35f), true, true);
          this.ball.willPlaf = false;
        }
        else if (this.ball.willPassUnderNet)
        {
          if (this.ball.finalPoint.x < 0f)
          {
            // The point vector's x sign is opposite to the side of finalPoint.x.
            base.SendMessageUpwards("Ponto", new Vector3(1f, 0f, 0f));
          }
          else
          {
            base.SendMessageUpwards("Ponto", new Vector3(-1f, 0f, 0f));
          }
          this.ball.pointScored = true;
          this.ball.willPassUnderNet = false;
        }
      }
      else if (this.ballTransform.position.x < -13.6f)
      {
        // Past x = -13.6 the ball stops moving horizontally but keeps finishing its vertical arc.
        this.ball.xVelocity = 0f;
        this.ball.zVelocity = 0f;
      }
    }
    else
    {
      // Runs only when ballMoving is false, which Update never calls it with.
      this.ball.xVelocity = 0f;
    }
  }

  private void UpdateProgressionAngle()
  {
    if (this.ball.ballMoving)
    {
      this.ball.currentAngle += this.ball.angVelocity * Time.deltaTime;
      // The four checks differ only by index; each latch needs the angle in (angles[i] - 0.2,
      // angles[i]) and targetT of at least i.
      if (Mathf.Abs(this.ball.currentAngle) > this.ball.angles[0] - 0.2f && Mathf.Abs(this.ball.currentAngle) < this.ball.angles[0] && !this.pos1 && this.targetT >= 0)
      {
        this.pos1 = true;
      }
      if (Mathf.Abs(this.ball.currentAngle) > this.ball.angles[1] - 0.2f && Mathf.Abs(this.ball.currentAngle) < this.ball.angles[1] && !this.pos2 && this.targetT >= 1)
      {
        this.pos2 = true;
      }
      if (Mathf.Abs(this.ball.currentAngle) > this.ball.angles[2] - 0.2f && Mathf.Abs(this.ball.currentAngle) < this.ball.angles[2] && !this.pos3 && this.targetT >= 2)
      {
        this.pos3 = true;
      }
      if (Mathf.Abs(this.ball.currentAngle) > this.ball.angles[3] - 0.2f && Mathf.Abs(this.ball.currentAngle) < this.ball.angles[3] && !this.pos4 && this.targetT >= 3)
      {
        this.pos4 = true;
      }
      // 3.12 is just under pi, where the sine height returns to zero, so this is ground contact.
      if (Mathf.Abs(this.ball.currentAngle) > 3.12f)
      {
        base.audio.clip = this.ballSounds[5];
        base.audio.Play();
        // StartCoroutine runs HitGroundEffect up to its first yield right away, so its ciclos == 0
        // test sees the count from before the increment below.
        base.StartCoroutine(this.HitGroundEffect());
        if (!this.ball.pointScored)
        {
          // Only the first ground contact reports a point; pointScored blocks later ones until
          // StopMovement clears it.
          base.SendMessageUpwards("Ponto", this.ballTransform.position);
          this.ball.pointScored = true;
        }
        this.ball.angVelocity *= 1.08f;
        this.ball.currentAngle = 0f;
        // Bounce rule: at most one bounce, and only if half the previous apex is at least 0.8. An
        // apex of 5 bounces to 2.5, while an apex of 1.4 would give 0.7 and goes straight to
        // StopMovement.
        if (this.ball.currentMaxHeight * 0.5f >= 0.8f && this.ciclos != 1)
        {
          this.ciclos++;
          this.lastAngVelocity = this.ball.angVelocity;
          this.scorePoint = this.ball.finalPoint;
          // The bounce target lies two velocity steps ahead of the landing spot.
          this.ChangeMovement(new Vector3(this.ballTransform.position.x + this.ball.xVelocity * 2f, this.ball.currentMaxHeight * 0.5f, this.ballTransform.position.z + this.ball.zVelocity * 2f), true, false);
          return;
        }
        base.StartCoroutine(this.StopMovement(1f));
      }
    }
  }

  /// <summary>
  /// Destroys each crack in the list without clearing the list itself.
  /// </summary>
  public void DestroyRachaduras()
  {
    foreach (GameObject current in this.rachadurasList)
    {
      UnityEngine.Object.Destroy(current);
    }
  }

  private IEnumerator HitGroundEffect()
  {
    GameObject mark = (GameObject)UnityEngine.Object.Instantiate(this.effects[0], new Vector3(this.ballTransform.position.x, -0.15f, this.ballTransform.position.z), Quaternion.identity);
    GameObject crack;
    Material crackMaterial;
    // A crack appears only on a fast first landing (angVelocity above 1.6, ciclos 0) within |x| <
    // 9.2 and |z| < 4.7.
    if (this.ball.angVelocity > 1.6f && this.ciclos == 0 && Mathf.Abs(this.ballTransform.position.x) < 9.2f && Mathf.Abs(this.ballTransform.position.z) < 4.7f)
    {
      crack = (GameObject)UnityEngine.Object.Instantiate(this.effects[1], new Vector3(this.ballTransform.position.x, -0.12f, this.ballTransform.position.z), Quaternion.identity);
      this.rachadurasList.Add(crack);
      crackMaterial = crack.renderer.material;
    }
    else
    {
      crack = null;
      crackMaterial = null;
    }
    mark.renderer.material.color = new Vector4(1f, 1f, 1f, 1f);
    float alpha = 1f;
    Material markMaterial = mark.renderer.material;
    // The mark stays fully opaque for 1.2 s, then alpha falls by Time.deltaTime each frame, so it
    // fades out in about one more second.
    yield return new WaitForSeconds(1.2f);
    while (!(markMaterial.color.a <= 0f))
    {
      alpha -= Time.deltaTime;
      if (crack != null)
      {
        // The crack fades with the mark but is not destroyed here.
        crackMaterial.color = new Vector4(1f, 1f, 1f, alpha);
      }
      markMaterial.color = new Vector4(1f, 1f, 1f, alpha);
      yield return 0;
    }
    UnityEngine.Object.Destroy(mark);
  }

  private IEnumerator StopMovement(float timeToWait)
  {
    this.shine = false;
    // The ballMoving guard makes a second call a no-op while the ball is already stopped.
    if (this.ball.ballMoving)
    {
      this.ball.ballMoving = false;
      float elapsed = 0f;
      if (this.ball.xVelocity != 0f)
      {
        this.rotateSpeed = -this.ball.xVelocity / Mathf.Abs(this.ball.xVelocity);
      }
      else
      {
        this.rotateSpeed = 0f;
      }
      // The range depends on the current rotate and on |xVelocity|, so successive stops build on
      // the previous spin value.
      this.rotate = UnityEngine.Random.Range(this.rotate - 250f, this.rotate * Mathf.Abs(this.ball.xVelocity));
      while (elapsed <= timeToWait && !this.stopNow)
      {
        this.RotateBall();
        // Slides at three times the stored velocity, pinned to fHeight, for timeToWait seconds or
        // until StopBall sets stopNow.
        this.ballTransform.position = new Vector3(this.ballTransform.position.x + this.ball.xVelocity * 3f * Time.deltaTime, this.ball.fHeight, this.ballTransform.position.z + this.ball.zVelocity * 3f * Time.deltaTime);
        elapsed += Time.deltaTime;
        yield return 0;
      }
      this.ballTransform.position = new Vector3(this.ballTransform.position.x, this.ball.fHeight, this.ballTransform.position.z);
      // Resets the speed, angle, point flag and bounce count so the next launch starts fresh.
      this.ball.angVelocity = this.ball.fixAngVelocity;
      this.ball.currentAngle = 0f;
      this.ball.pointScored = false;
      this.ciclos = 0;
    }
  }

  private bool HitInsideCourt()
  {
    // The court half is chosen by the sign of x. With refPoint.x = 9, the positive half accepts 0
    // < x < 9 and the negative half accepts -9 < x < 0; z must lie within ±refPoint.z.
    if (this.ballTransform.position.x < 0f)
    {
      return this.ballTransform.position.x < this.ball.refPoint.x - 9f && this.ballTransform.position.x > -this.ball.refPoint.x && this.ballTransform.position.z < this.ball.refPoint.z && this.ballTransform.position.z > -this.ball.refPoint.z;
    }
    return this.ballTransform.position.x > this.ball.refPoint.x - 9f && this.ballTransform.position.x < this.ball.refPoint.x && this.ballTransform.position.z < this.ball.refPoint.z && this.ballTransform.position.z > -this.ball.refPoint.z;
  }

  /// <summary>
  /// Immediate halt: Update stops advancing the arc, and any running StopMovement loop exits at its
  /// next check.
  /// </summary>
  public void StopBall()
  {
    this.shine = false;
    this.ball.ballMoving = false;
    this.rotateAxis = Vector3.zero;
    this.stopNow = true;
    this.ball.pointScored = false;
  }

  private IEnumerator BallShine(float minHeigth, float maxHeigth)
  {
    // Waits with no glow until the ball first reaches minHeigth.
    while (!(this.ballTransform.position.y >= minHeigth))
    {
      yield return 0;
    }
    GameObject glow = (GameObject)UnityEngine.Object.Instantiate(this.glowEffect, this.ballTransform.position, Quaternion.identity);
    glow.renderer.enabled = false;
    // Pisca hides the glow every 0.2 s while this loop re-enables it each frame, which gives a
    // blink.
    base.StartCoroutine(this.Pisca(glow));
    billboard glowBillboard = (billboard)glow.GetComponent("billboard");
    // The glow ends once the ball falls to minHeigth or shine is cleared; between minHeigth and
    // maxHeigth it follows the ball, and above maxHeigth it is hidden.
    while (this.ballTransform.position.y > minHeigth && this.shine)
    {
      if (this.ballTransform.position.y < maxHeigth)
      {
        glow.transform.position = this.ballTransform.position;
        glow.renderer.enabled = true;
        yield return 0;
      }
      else
      {
        glow.renderer.enabled = false;
        yield return 0;
      }
      glowBillboard.ChangeToCam(this.cameraToLook);
    }
    UnityEngine.Object.Destroy(glow);
  }

  private IEnumerator Pisca(GameObject glow)
  {
    // A destroyed GameObject tests false, so this loop ends after BallShine destroys the glow.
    while (glow)
    {
      glow.renderer.enabled = false;
      yield return new WaitForSeconds(0.2f);
    }
  }

  private IEnumerator ShowHitEffect()
  {
    // A 0.1 s flash at the hit point, turned to face cameraToLook.
    GameObject effect = (GameObject)UnityEngine.Object.Instantiate(this.hitEffect, this.ballTransform.position, Quaternion.identity);
    billboard effectBillboard = (billboard)effect.GetComponent("billboard");
    effectBillboard.ChangeToCam(this.cameraToLook);
    yield return new WaitForSeconds(0.1f);
    UnityEngine.Object.Destroy(effect);
  }

  private void PutBall(Vector3 target)
  {
    // Teleports the ball and sets finalPoint without starting any motion.
    this.ballTransform.position = target;
    this.ball.finalPoint = target;
  }

  private IEnumerator SaqueNormal(Vector3 target, float power, float precision, int jogador)
  {
    this.shine = false;
    // Toss first: 1.35 units straight up; the hit waits 0.7 s for the toss.
    this.ChangeMovement(new Vector3(this.ballTransform.position.x, this.ballTransform.position.y + 1.35f, this.ballTransform.position.z), false, false);
    yield return new WaitForSeconds(0.7f);
    base.audio.clip = this.ballSounds[5];
    base.audio.Play();
    // Serve speed is fixed at 1.8, whatever the power.
    this.ball.angVelocity = 1.8f;
    if (!this.cam.audio.isPlaying)
    {
      this.cam.audio.Play();
    }
    Vector3 vector = target;
    float num = 0.6f;
    float num2 = 0f;
    float num3 = 0f;
    float num4 = 0f;
    // Scatter radius is the base divided by precision, or ten times the base when precision is
    // near zero. With precision 0.5 this gives 1.2: x and z shift by up to ±1.2 and height by up
    // to ±0.12.
    if (Mathf.Abs(precision) > 0.01f)
    {
      num *= 1f / precision;
    }
    else
    {
      num *= 10f;
    }
    num2 = UnityEngine.Random.Range(-num, num);
    num3 = UnityEngine.Random.Range(-num, num);
    num4 = UnityEngine.Random.Range(-num / 10f, num / 10f);
    vector.x += num2;
    vector.z += num3;
    vector.y = UnityEngine.Random.Range(4.9f, 5.6f) + num4;
    // Pushes the target out of the net band to ±0.5; x of exactly 0 goes to -0.5.
    if (Mathf.Abs(vector.x) < 0.5f)
    {
      if (vector.x > 0f)
      {
        vector.x = 0.5f;
      }
      else
      {
        vector.x = -0.5f;
      }
    }
    this.ChangeMovement(vector, true, true);
  }

  private IEnumerator LevantaViagem(Vector3 target)
  {
    this.shine = true;
    // The glow shows between heights 3 and 7, and the toss to 4.5 waits 0.25 s.
    base.StartCoroutine(this.BallShine(3f, 7f));
    yield return new WaitForSeconds(0.25f);
    this.ChangeMovement(new Vector3(this.ballTransform.position.x, 4.5f, this.ballTransform.position.z), false, false);
    yield return 0;
  }

  private void SaqueViagem(Vector3 target, float power, float precision, int jogador)
  {
    float num = UnityEngine.Random.Range(0f, 100f);
    // Grunts play on rolls above 70 of 0 to 100, about 30% of calls; the index range 0 to 5 needs
    // at least six clips.
    if (num > 70f)
    {
      this.gemidos.audio.clip = this.soundsGemidos[UnityEngine.Random.Range(0, 6)];
      this.gemidos.audio.Play();
    }
    this.shine = false;
    base.StartCoroutine(this.ShowHitEffect());
    if (!this.cam.audio.isPlaying)
    {
      this.cam.audio.Play();
    }
    // Integer Random.Range excludes the maximum, so this picks clip 0, 1 or 2.
    base.audio.clip = this.ballSounds[UnityEngine.Random.Range(0, 3)];
    base.audio.Play();
    Vector3 vector = target;
    float num2 = 0.6f;
    float num3 = 0f;
    float num4 = 0f;
    float num5 = 0f;
    if (Mathf.Abs(precision) > 0.01f)
    {
      num2 *= 1f / precision;
    }
    else
    {
      num2 *= 10f;
    }
    num3 = UnityEngine.Random.Range(-num2, num2);
    num4 = UnityEngine.Random.Range(-num2, num2);
    num5 = UnityEngine.Random.Range(-num2 / 10f, num2 / 10f);
    vector.x += num3;
    vector.z += num4;
    // The apex is only 1 unit above the contact height, so the ball is driven rather than lobbed.
    vector.y = this.ballTransform.position.y + 1f + num5;
    // Speed grows by the factor (1 + 0.3 * power): 2.0 with power 1 becomes 2.6.
    this.ball.angVelocity += this.ball.angVelocity * power * 0.3f;
    if (Mathf.Abs(vector.x) < 0.5f)
    {
      if (vector.x > 0f)
      {
        vector.x = 0.5f;
      }
      else
      {
        vector.x = -0.5f;
      }
    }
    this.ChangeMovement(vector, true, true);
  }

  private void ReceiveBall(Vector3 target, int touchs, float power, float precision, int jogador)
  {
    float num = UnityEngine.Random.Range(0f, 100f);
    if (num > 70f)
    {
      this.gemidos.audio.clip = this.soundsGemidos[UnityEngine.Random.Range(0, 6)];
      this.gemidos.audio.Play();
    }
    this.shine = false;
    int num2 = UnityEngine.Random.Range(0, 10);
    if (num2 < 5)
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    else
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    base.audio.Play();
    Vector3 vector = target;
    float num3 = 1.2f;
    float num4 = 0f;
    float num5 = 0f;
    float num6 = 0f;
    if (Mathf.Abs(precision) > 0.01f)
    {
      num3 *= 1f / precision;
    }
    else
    {
      num3 *= 10f;
    }
    num4 = UnityEngine.Random.Range(-num3, num3);
    num5 = UnityEngine.Random.Range(-num3, num3);
    num6 = UnityEngine.Random.Range(-num3 / 10f, num3 / 10f);
    vector.x += num4;
    vector.z += num5;
    // A second touch lifts the ball higher, to 7 to 8, than the 4 to 7 of other touches.
    if (touchs == 2)
    {
      vector.y = UnityEngine.Random.Range(7f, 8f) + num6;
    }
    else
    {
      vector.y = UnityEngine.Random.Range(4f, 7f) + num6;
    }
    if (Mathf.Abs(vector.x) < 0.5f)
    {
      if (vector.x > 0f)
      {
        vector.x = 0.5f;
      }
      else
      {
        vector.x = -0.5f;
      }
    }
    // When the target is on the ball's own side, scatter may not push x across the net; if it
    // does, x returns to target.x.
    if (target.x * this.ballTransform.position.x > 0f && vector.x * target.x < 0f)
    {
      vector.x = target.x;
    }
    this.ChangeMovement(vector, false, true);
  }

  public IEnumerator RaiseBall(Vector3 target, int touchs, float power, float precision, int jogador)
  {
    this.shine = true;
    // The glow shows between heights 2.8 and 7 until the next hit clears shine.
    base.StartCoroutine(this.BallShine(2.8f, 7f));
    int num = UnityEngine.Random.Range(0, 10);
    float num2 = UnityEngine.Random.Range(0f, 100f);
    if (num2 > 70f)
    {
      this.gemidos.audio.clip = this.soundsGemidos[UnityEngine.Random.Range(0, 6)];
      this.gemidos.audio.Play();
    }
    if (num < 5)
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    else
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    base.audio.Play();
    float num3 = 0f;
    float num4;
    // Height is chosen before the slowdown loop below, so the touch-1 bonus uses the incoming
    // speed.
    switch (touchs)
    {
      case 1:
        if (this.ball.angVelocity < 1.6f)
        {
          num3 = 0f;
        }
        else if (this.ball.angVelocity > 3.2f)
        {
          num3 = 1f;
        }
        else
        {
          // Set height grows with incoming speed: 1.6 gives no bonus and 3.2 or more gives the
          // full 2 units; for example 2.4 gives (0.8 / 1.6) * 2 = 1.
          num3 = (this.ball.angVelocity - 1.6f) / 1.6f;
        }
        num4 = UnityEngine.Random.Range(4.3f, 6.5f) + 2f * num3;
        break;
      case 2:
        // A second touch gets a fixed, higher band of 6.3 to 7.3.
        num4 = UnityEngine.Random.Range(6.3f, 7.3f);
        break;
      default:
        num4 = UnityEngine.Random.Range(4.2f, 6.4f);
        break;
    }
    Vector3 vector = target;
    // A narrow base scatter of 0.3 keeps sets close to the target.
    float num5 = 0.3f;
    float num6 = 0f;
    float num7 = 0f;
    float num8 = 0f;
    if (Mathf.Abs(precision) > 0.01f)
    {
      num5 *= 1f / precision;
    }
    else
    {
      num5 *= 10f;
    }
    num6 = UnityEngine.Random.Range(-num5, num5);
    num7 = UnityEngine.Random.Range(-num5, num5);
    num8 = UnityEngine.Random.Range(-num5 / 10f, num5 / 10f);
    vector.x += num6;
    vector.z += num7;
    vector.y = num4 + num8;
    if (target.x * this.ballTransform.position.x > 0f && vector.x * target.x < 0f)
    {
      vector.x = target.x;
    }
    // Brakes angVelocity at 50 per second down to 0 (2.5 takes 0.05 s). Horizontal motion scales
    // with it, so the ball briefly hangs before the new arc starts.
    while (this.ball.angVelocity > 0f)
    {
      this.ball.angVelocity -= 50f * Time.deltaTime;
      if (this.ball.angVelocity < 0f)
      {
        this.ball.angVelocity = 0f;
      }
      yield return 0;
    }
    if (Mathf.Abs(vector.x) < 0.5f)
    {
      if (vector.x > 0f)
      {
        vector.x = 0.5f;
      }
      else
      {
        vector.x = -0.5f;
      }
    }
    this.ChangeMovement(vector, false, true);
  }

  private void Peixinho(Vector3 target, float power, float precision, int jogador)
  {
    this.shine = false;
    int num = UnityEngine.Random.Range(0, 15);
    if (num < 5)
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    else if (num < 10)
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    else
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    base.audio.Play();
    Vector3 vector = target;
    // The widest base scatter here, 3, so with precision 1 x and z can each be off by up to ±3.
    float num2 = 3f;
    float num3 = 0f;
    float num4 = 0f;
    float num5 = 0f;
    if (Mathf.Abs(precision) > 0.01f)
    {
      num2 *= 1f / precision;
    }
    else
    {
      num2 *= 10f;
    }
    num3 = UnityEngine.Random.Range(-num2, num2);
    num4 = UnityEngine.Random.Range(-num2, num2);
    num5 = UnityEngine.Random.Range(-num2 / 10f, num2 / 10f);
    vector.x += num3;
    vector.z += num4;
    // The apex of 2.3 to 6 allows low, flat digs.
    vector.y = UnityEngine.Random.Range(2.3f, 6f) + num5;
    if (Mathf.Abs(vector.x) < 0.5f)
    {
      if (vector.x > 0f)
      {
        vector.x = 0.5f;
      }
      else
      {
        vector.x = -0.5f;
      }
    }
    this.ChangeMovement(vector, false, true);
  }

  private void ShotBall(Vector3 target, float power, float precision, int jogador)
  {
    float num = UnityEngine.Random.Range(0f, 100f);
    if (num > 70f)
    {
      this.gemidos.audio.clip = this.soundsGemidos[UnityEngine.Random.Range(0, 6)];
      this.gemidos.audio.Play();
    }
    this.shine = false;
    base.StartCoroutine(this.ShowHitEffect());
    float y = this.ballTransform.position.y;
    float y2 = UnityEngine.Random.Range(4.2f, 4.3f);
    // Near the net (|x| < 2.55) with contact at 2.85 or higher, the ball is struck flat. The
    // target height equals the contact height and speed is multiplied by (1 + power): contact at y
    // = 3 with power 0.5 turns 2.0 into 3.0.
    if (Mathf.Abs(this.ballTransform.position.x) < 2.55f)
    {
      if (y >= 2.85f)
      {
        this.somDeBomba.audio.clip = this.ballSounds[UnityEngine.Random.Range(3, 6)];
        this.somDeBomba.audio.Play();
        y2 = y;
        this.ball.angVelocity += this.ball.angVelocity * power;
      }
      else
      {
        // A low contact near the net lofts the ball 1 unit above contact at the base speed.
        base.audio.clip = this.ballSounds[5];
        y2 = y + 1f;
        this.ball.angVelocity = this.ball.fixAngVelocity;
      }
    }
    else
    {
      base.audio.clip = this.ballSounds[5];
      // Away from the net the apex is about 4.25 but never below contact; only when it stays above
      // contact does speed grow by (1 + 0.5 * power).
      if (y2 < y)
      {
        y2 = y;
      }
      else
      {
        this.ball.angVelocity += this.ball.angVelocity * power * 0.5f;
      }
    }
    // Deep contacts add 0.9 to the apex, so contact at x = 4 and y = 4.5 gives 5.4.
    if (Mathf.Abs(this.ballTransform.position.x) > 3.2f)
    {
      y2 += 0.9f;
    }
    base.audio.Play();
    Vector3 vector = target;
    float num2 = 1f;
    float num3 = 0f;
    float num4 = 0f;
    if (Mathf.Abs(precision) > 0.01f)
    {
      num2 *= 1f / precision;
    }
    else
    {
      num2 *= 10f;
    }
    num3 = UnityEngine.Random.Range(-num2, num2);
    num4 = UnityEngine.Random.Range(-num2, num2);
    vector.x += num3;
    vector.z += num4;
    vector.y = y2;
    if (Mathf.Abs(vector.x) < 0.5f)
    {
      if (vector.x > 0f)
      {
        vector.x = 0.5f;
      }
      else
      {
        vector.x = -0.5f;
      }
    }
    // If scatter flips x to the other side of the net from the target, x is reset to target.x.
    if (vector.x * target.x < 0f)
    {
      vector.x = target.x;
    }
    this.ChangeMovement(vector, true, true);
  }

  /// <summary>
  /// Unlike the other handlers, this signature takes precision before power, and Action passes them
  /// in that order.
  /// </summary>
  private void Block(Vector3 target, float precision, float power, int jogador)
  {
    this.shine = false;
    Vector3 vector = target;
    bool flag = target.x < 0f;
    int num = 0;
    base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    base.audio.Play();
    // Threshold per jogador: a roll of 0 to 100 above it deflects the ball at random. For example,
    // 40 leaves rolls 41 to 100, 60 of 101 values; an unlisted jogador keeps 0, so only a roll of
    // 0 avoids the deflection.
    switch (jogador)
    {
      case 6:
        num = 94;
        break;
      case 4:
        num = 85;
        break;
      case 0:
        num = 76;
        break;
      case 2:
        num = 67;
        break;
      case 3:
        num = 58;
        break;
      case 5:
        num = 49;
        break;
      case 1:
        num = 40;
        break;
    }
    int num2 = UnityEngine.Random.Range(0, 101);
    if (num2 > num)
    {
      // A deflection picks x anywhere from -9 to 9. z stays within ±4.5 only when x lands on the
      // side opposite the target; otherwise z goes to 4.5 to 5.5 on a random sign.
      float num3 = UnityEngine.Random.Range(-9f, 9f);
      float x;
      if (flag)
      {
        if (num3 > 0f)
        {
          x = UnityEngine.Random.Range(-4.5f, 4.5f);
        }
        else
        {
          int num4 = UnityEngine.Random.Range(1, 101);
          if (num4 > 50)
          {
            x = UnityEngine.Random.Range(4.5f, 5.5f);
          }
          else
          {
            x = UnityEngine.Random.Range(-5.5f, -4.5f);
          }
        }
      }
      else if (num3 < 0f)
      {
        x = UnityEngine.Random.Range(-4.5f, 4.5f);
      }
      else
      {
        int num5 = UnityEngine.Random.Range(1, 101);
        if (num5 > 50)
        {
          x = UnityEngine.Random.Range(4.5f, 5.5f);
        }
        else
        {
          x = UnityEngine.Random.Range(-5.5f, -4.5f);
        }
      }
      // Deflected height is the contact height divided by precision, or ten times it when
      // precision is exactly 0: y = 3 with precision 0.5 gives 6.
      float y = this.ballTransform.position.y;
      if (precision == 0f)
      {
        y *= 10f;
      }
      else
      {
        y *= 1f / precision;
      }
      vector = new Vector3(num3, y, x);
    }
    else
    {
      Vector3 vector2 = vector;
      float num6 = 1f;
      float num7 = 0f;
      float num8 = 0f;
      float num9 = 0f;
      if (Mathf.Abs(precision) > 0.01f)
      {
        num6 *= 1f / precision;
      }
      else
      {
        num6 *= 10f;
      }
      num7 = UnityEngine.Random.Range(-num6, num6);
      num8 = UnityEngine.Random.Range(-num6, num6);
      num9 = UnityEngine.Random.Range(-num6 / 10f, num6 / 10f);
      vector2.x += num7;
      vector2.z += num8;
      // A normal block keeps the contact height plus small jitter and aims at the scattered
      // target.
      vector2.y = this.ballTransform.position.y + num9;
      vector = vector2;
    }
    this.ChangeMovement(vector, false, true);
  }

  private void Largadinha(Vector3 target, float power, float precision, int jogador)
  {
    this.shine = false;
    int num = UnityEngine.Random.Range(0, 10);
    if (num < 5)
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    else
    {
      base.audio.clip = this.ballSounds[UnityEngine.Random.Range(6, 10)];
    }
    base.audio.Play();
    Vector3 vector = target;
    float num2 = 0.45f;
    float num3 = 0f;
    float num4 = 0f;
    float num5 = 0f;
    if (Mathf.Abs(precision) > 0.01f)
    {
      num2 *= 1f / precision;
    }
    else
    {
      num2 *= 10f;
    }
    num3 = UnityEngine.Random.Range(-num2, num2);
    num4 = UnityEngine.Random.Range(-num2, num2);
    num5 = UnityEngine.Random.Range(-num2 / 10f, num2 / 10f);
    vector.x += num3;
    vector.z += num4;
    // A soft touch: scatter base 0.45 and apex 5.4 to 6.4, with x kept on the target's side below.
    vector.y = UnityEngine.Random.Range(5.4f, 6.4f) + num5;
    if (vector.x * target.x < 0f)
    {
      vector.x = target.x;
    }
    this.ChangeMovement(vector, false, true);
  }

  private void CortadaChao(Vector3 target, float power, float precision, int jogador)
  {
    this.shine = false;
    // No scatter or sound: the ball goes to target x and z with an apex of 5.2 to 6.6.
    Vector3 vector = new Vector3(target.x, UnityEngine.Random.Range(5.2f, 6.6f), target.z);
    this.ChangeMovement(vector, false, true);
  }

  public void Action(int action, Vector3 target, int touchs, float power, float precision, int jogador)
  {
    // currentAction is stored even for codes with no case, which otherwise do nothing.
    this.currentAction = action;
    switch (action)
    {
      case 8:
        this.PutBall(target);
        return;
      case 9:
        // Coroutine actions return at once, and their motion starts only after their waits.
        base.StartCoroutine(this.SaqueNormal(target, power, precision, jogador));
        return;
      case 10:
        base.StartCoroutine(this.LevantaViagem(target));
        return;
      case 11:
        this.SaqueViagem(target, power, precision, jogador);
        return;
      case 1:
        this.ReceiveBall(target, touchs, power, precision, jogador);
        return;
      case 0:
        base.StartCoroutine(this.RaiseBall(target, touchs, power, precision, jogador));
        return;
      // Codes 2 and 4 are accepted but have no effect here.
      case 2:
        return;
      case 3:
        this.ShotBall(target, power, precision, jogador);
        return;
      case 4:
        return;
      case 5:
        this.Block(target, precision, power, jogador);
        return;
      case 14:
        this.Peixinho(target, power, precision, jogador);
        return;
      case 18:
        this.Largadinha(target, power, precision, jogador);
        return;
      case 15:
        this.CortadaChao(target, power, precision, jogador);
        return;
    }
  }

  public void setTargetPoint(int trgt)
  {
    // UpdateProgressionAngle compares targetT with the checkpoint index to decide which pos flags
    // may latch.
    this.targetT = trgt;
    // a zona do voo para onde o time foi mandado (CharTouch e PlayerQuase usam positions[zona])
    GameClass.zona = trgt;
  }

  public Transform getBallTransform()
  {
    // Returns the same Transform that Update moves, not a copy of its state.
    return this.ballTransform;
  }
}
