using UnityEngine;

/// <summary>
/// Inicialização da bola e início de cada voo (o arco que UpdateProgressionAngle e UpdateBallPosition percorrem).
/// </summary>
public partial class RENROFENBallManager
{
  // alturas da rede no plano x = 0: abaixo de baixoDaRede a bola passa por baixo, até topoDaRede bate na rede,
  // até topoDaFita raspa a fita e cai do outro lado (plaf)
  private const float baixoDaRede = 1.5f;

  private const float topoDaRede = 2.5f;

  private const float topoDaFita = 2.75f;

  // alturas da descida em que os jogadores alcançam a bola: positions[0..3]; positions[4] é o ponto de queda
  private static readonly float[] alturasDeToque = new float[] { 3.2f, 2.6f, 2f, 1.2f };

  /// <summary>
  /// Prepara o replay e a sombra, coloca a bola sobre o objeto "ballmanager" e aplica a textura da bola escolhida.
  /// </summary>
  public void Initialize(Vector3 position, int selectedBall)
  {
    this.replay = new Replay(this.ballObject, 3f);
    this.replay.limited = true;
    this.ballShadowTransform = this.ballShadow.transform;
    this.ballTransform.localPosition = position;
    this.ballObject.renderer.material.mainTexture = this.ballTextures[selectedBall];
    // refPoint guarda a metade da quadra (ver HitInsideCourt)
    GameClass.courtRef = this.ball.refPoint;
  }

  /// <summary>
  /// Começa um voo da posição atual da bola até destino (x/z é o ponto de queda, y a altura máxima).
  /// Com keepVelocity falso a velocidade angular volta a fixAngVelocity; com anuncia o ponto de queda é
  /// enviado ao gerenciador do jogo (NewBallPosition).
  /// </summary>
  public void ChangeMovement(Vector3 destino, bool keepVelocity, bool anuncia)
  {
    Vector3 inicio = this.ballTransform.position;
    if (!keepVelocity)
    {
      this.ball.angVelocity = this.ball.fixAngVelocity;
    }
    // a bola sai da altura em que está: o arco começa no ângulo cujo seno dá essa altura
    this.ball.currentMaxHeight = Mathf.Max(destino.y, inicio.y);
    this.ball.startingAngle = Mathf.Asin(Mathf.Max(inicio.y, 0f) / this.ball.currentMaxHeight);
    this.ball.currentAngle = this.ball.startingAngle;
    this.ball.startingPos = inicio;
    this.ball.finalPoint = new Vector3(destino.x, 0f, destino.z);
    // o deslocamento em x/z termina quando o ângulo chega a pi
    float arco = Mathf.PI - this.ball.startingAngle;
    this.ball.xVelocity = (destino.x - inicio.x) / arco;
    this.ball.zVelocity = (destino.z - inicio.z) / arco;
    for (int i = 0; i < 4; i++)
    {
      this.ball.angles[i] = Mathf.Max(Mathf.PI - Mathf.Asin(Mathf.Min(1f, alturasDeToque[i] / this.ball.currentMaxHeight)), this.ball.startingAngle);
      this.ball.positions[i] = this.PontoDoVoo(this.ball.angles[i]);
    }
    this.ball.positions[4] = this.ball.finalPoint;
    // rede: só conta um voo que atravessa x = 0 vindo de fora da faixa da rede
    this.ball.willHitNet = false;
    this.ball.willPlaf = false;
    this.ball.willPassUnderNet = false;
    if (Mathf.Abs(inicio.x) >= 0.5f && inicio.x * destino.x < 0f)
    {
      float anguloNaRede = this.ball.startingAngle - inicio.x / this.ball.xVelocity;
      this.ball.willHitNetPoint = this.PontoDoVoo(anguloNaRede);
      float alturaNaRede = Mathf.Sin(anguloNaRede) * this.ball.currentMaxHeight;
      this.ball.willHitNetPoint.y = alturaNaRede;
      this.ball.willPassUnderNet = alturaNaRede < baixoDaRede;
      this.ball.willHitNet = alturaNaRede >= baixoDaRede && alturaNaRede < topoDaRede;
      this.ball.willPlaf = alturaNaRede >= topoDaRede && alturaNaRede < topoDaFita;
    }
    // efeito: gira em torno do eixo horizontal perpendicular ao deslocamento
    this.rotateAxis = Vector3.Normalize(new Vector3(this.ball.zVelocity, 0f, -this.ball.xVelocity));
    this.rotate = UnityEngine.Random.Range(300f, 600f);
    this.rotateSpeed = 1f;
    this.pos1 = false;
    this.pos2 = false;
    this.pos3 = false;
    this.pos4 = false;
    this.stopNow = false;
    this.ball.ballMoving = true;
    if (anuncia)
    {
      base.SendMessageUpwards("NewBallPosition", this.ball.finalPoint);
    }
  }

  // ponto no chão sob a bola quando o voo atual estiver no ângulo dado
  private Vector3 PontoDoVoo(float angulo)
  {
    float percorrido = angulo - this.ball.startingAngle;
    return new Vector3(this.ball.startingPos.x + this.ball.xVelocity * percorrido, 0f, this.ball.startingPos.z + this.ball.zVelocity * percorrido);
  }
}
