/*
 * Drives a car object along the caminho waypoints on a loop. Start runs Initialize, which places
 * the car at the first point and sets running after a random wait. While running, each frame moves
 * the car forward, speeds it up and checks its distance to the next point. Near an inner point,
 * the Turn coroutine rotates the car. Near the last point, Initialize runs again. StopAndWait
 * brakes to a halt, and GoAgain resumes motion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class carsManager : MonoBehaviour {

    /// <summary>
    /// Waypoints in order. The car starts at index 0 facing index 1, so the array needs at least
    /// two points.
    /// </summary>
    public Vector3[] caminho = {
        new Vector3(-15.6f, 0.24f ,-57.15f),
        new Vector3(-15.6f, -0.24f,-15.53f),
        new Vector3(21.08f, -0.24f, -14.68f),
        new Vector3(21.08f, -0.24f, 58.97f)
    } ;
    public float acceleration = 10f;
    public bool running = false;

    /// <summary>
    /// Rerolled on every restart to a value between 3.5 and 4.5, so cars on the same path travel at
    /// different speeds.
    /// </summary>
    private float maxSpeed;
    public float distanceToTurn = 1.5f;
    public float rotationDamping = 3f;
    private int nextPoint;

    private float currentVelocity;
    /// <summary>
    /// Set while a turn or restart coroutine is active, so CheckTurnPos does not start it again on
    /// every frame.
    /// </summary>
    private bool turning;
    private bool desacelerating;
    public bool b_Start = true;
    // Use this for initialization
    void Start () {
        StartCoroutine(Initialize());
    }
	
	// Update is called once per frame
	void Update () {
	if (running) {
            UpdatePos();
            CheckTurnPos();
        }
	}

    IEnumerator Initialize() {
        // Randomize the car restart.
        if (b_Start) {
            yield return new WaitForSeconds(Random.Range(0f, 10f));
        }

        //reinciando tudo
        running = false;
        currentVelocity = 0;
        maxSpeed = Random.Range(3.5f, 4.5f);
        //deinindo direçao
        Vector3 direction = caminho[1] - caminho[0];
        transform.position = caminho[0];
        transform.rotation = Quaternion.LookRotation(direction);
        nextPoint = 1;
        turning = false;
        desacelerating = false;

        // The car is already reset and stands still at the start until this wait ends.
        yield return new WaitForSeconds(Random.Range(2f, 10f));
        running = true;
    }

    void UpdatePos() {
        //andando para frente

        transform.position += transform.forward * currentVelocity * Time.deltaTime;
        // Sends the current speed to every component on this object and its children that has a
        // Wheels method.
        BroadcastMessage("Wheels", currentVelocity);
        //aumentando velocidade
        if (currentVelocity < maxSpeed && !desacelerating)
        {
            // With acceleration 10, reaching a maxSpeed of 4 takes about 0.4 s. The speed can
            // overshoot maxSpeed by one frame's increment.
            currentVelocity += acceleration * Time.deltaTime;
        }
    }
    
    void CheckTurnPos() {
        if (!turning) {
            //enquanto n for ultimo ponto...
            if (nextPoint < caminho.Length - 1) {
                //caso chegue no ponto virar
                if (Vector3.Distance(transform.position, caminho[nextPoint]) <= distanceToTurn)
                {
                    turning = true;
                    StartCoroutine(Turn());
                }
            }
            else {
                //chegou no ultimo ponto
                if (Vector3.Distance(transform.position, caminho[nextPoint]) <= distanceToTurn * 2)
                {
                    // turning stays true until Initialize clears it, so the restart is started
                    // only once.
                    turning = true;
                    StartCoroutine(Initialize());
                }

            }
        }
    }
    
    IEnumerator Turn()
        
    {
        //pegando distancia entre o prox ponto e o depois
        Vector3 direction = caminho[nextPoint + 1] - caminho[nextPoint];
        // Flattening the direction keeps the car level even when waypoint heights differ.
        direction.y = 0;

        Quaternion rotation = Quaternion.LookRotation(direction, Vector3.up);
        // diregir carro se a angulaçao for 90°
        if (Mathf.Abs(Vector3.Angle(direction, caminho[nextPoint] - transform.position)) == 90)
        {
            //virar devagar se nao esta desacelerando
            while (Vector3.Distance(transform.position, caminho[nextPoint]) <= distanceToTurn * 2)
            {
                if (!desacelerating)
                {
                    // Eases toward the new heading while the car stays within twice distanceToTurn
                    // of the point. Otherwise the rotation is set at once.
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
                }

                yield return 0;
            }
        }
        else
        {
            //certificando que o rotation esta correto
            transform.rotation = Quaternion.LookRotation(direction);
        }

        //aumentando ponto
        nextPoint++;
        turning = false;
        yield return 0;

    }

    void StopAndWait() {
        if (running && !desacelerating)
        {
            desacelerating = true;
            StartCoroutine(stop());
        }
    }
    IEnumerator stop()
    {
        //desacelerando
        while (currentVelocity > 0)
        {
            // Brakes at three times the acceleration, so 4 m/s drops to zero in about 0.13 s. The
            // last step can make the speed negative.
            currentVelocity -= acceleration * 3 * Time.deltaTime;
            yield return 0;
        }

        // Clamps any negative speed left by the last step.
        currentVelocity = 0;
        desacelerating = false;
        running = false;


    }
    /// <summary>
    /// Speed is zero after a stop, so UpdatePos accelerates the car again from rest.
    /// </summary>
    public void GoAgain() {
        running = true;
    }

}
