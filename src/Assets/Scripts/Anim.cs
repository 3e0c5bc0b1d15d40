/*
 * Drives a pop-up effect on a shared material. unlock parses a comma-separated list of indices
 * into Textures and picks one at random as the main texture. Activa starts three 0.3 second phases
 * run from Update through one Tween: _Act eases from 0 to 1, holds, then eases back to 0, after
 * which a new texture is picked. While active, Update also advances a wave angle and writes a
 * jittering offset from Vec3 into _Posi. unlock must run before a sequence ends, because cambia
 * reads tarray.
 */
using UnityEngine;

public class Anim : MonoBehaviour {

	int[] tarray;
	public GameObject Overlay;
    public Texture[] Textures;
	public Material Material;
	float angleWave;
	const float angleWaveSpeed=10.0f;
	Vec3 mover;
	Tween tw;
	/// <summary>
	/// Property IDs are looked up once so each frame's SetVector and SetFloat avoid string lookups.
	/// </summary>
	private int _Pos=Shader.PropertyToID("_Posi");
	private int _Act=Shader.PropertyToID("_Act");
	const float PI2 = Mathf.PI*2f;

	Vector4 v4;
	int act, st;
	float progress;

	void Start () {
		tw = new Tween ();
		st = act = 0;
        v4 = new Vector4 (0,0,0,0);
		// Only x and y change per frame; z and w keep these values.
		v4.z=0.05f;
		v4.w=0.0f;
		mover=new Vec3(0);
	}
	public void unlock(string s){
		string [] c=s.Split (',');
		tarray=new int[c.Length];
		for (int n=0; n<c.Length; n++) {
			tarray[n]=int.Parse(c[n]);
		}
		cambia ();
	}
	public void muestra(){
		Overlay.SetActive (true);
	}
	void Update () {
		if (act == Constants.Zero) {
			return;
		}
		angleWave += Time.deltaTime * angleWaveSpeed;
		// Keeps the angle within one turn so it cannot grow without bound.
		while(angleWave > PI2) {
			angleWave -= PI2;
		}
        v4.x=mover.getX();
        v4.y=mover.getY();
		mover.setAngle (angleWave);
        Material.SetVector(_Pos, v4);
		react ();
	}
	void cambia(){
		// Random.Range with ints excludes the upper bound, so the index stays within tarray.
		Material.mainTexture = Textures [tarray[Random.Range (0, tarray.Length)]];
	}
	void react(){
		if (st == Constants.Zero) asoma ();
        if (st == Constants.One) esta ();
        if (st == Constants.Two) agacha ();
	}

    public void Activa(){
		st = Constants.Zero;
		act = Constants.One;
		tw.Init (0.3f);
	}
	void asoma(){
		progress = tw.EaseOutProgress ();
		Material.SetFloat (_Act, progress);
		// Clamp01 caps progress once lap reaches the duration, and that ends the phase.
		if (progress == Constants.One) {
			tw.Init (0.3f); 
			st = Constants.One;
		}
	}
	void esta(){
		progress = tw.LinearProgress ();
		if (progress == Constants.One) {
			tw.Init (0.3f); 
            st = Constants.Two;
        }
	} 
	void agacha(){
		progress = tw.EaseOutProgress ();
		// Lerp(1, 0, p) is 1 - p; at p = 0.25 this writes 0.75.
		Material.SetFloat (_Act, tw.Lerp (Constants.One, Constants.Zero, progress));
		if (progress == Constants.One) {
			act = Constants.Zero;
			st = Constants.Zero;
			cambia ();
		}
	} 
}

/// <summary>
/// Each progress call adds Time.deltaTime to lap, so it should be called once per frame. For
/// example, with time 0.3 after 0.15 s, LinearProgress gives 0.5 and EaseOutProgress gives
/// sin(0.25π) ≈ 0.707.
/// </summary>
public class Tween {
    float time;
    float lap;
	float progress;
    public Tween() {
    }
    public void Init (float t) {
        time = t;
        lap = Constants.Zero;
    }
    public   float LinearProgress() {
        lap += Time.deltaTime;
        return Mathf.Clamp01(lap / time);
    }
	public float EaseInProgress(){
		lap += Time.deltaTime;    
        progress=Mathf.Clamp01(lap / time);
		return Constants.One-Mathf.Cos(progress*Mathf.PI*Constants.Half);
	}
	public float EaseOutProgress(){
		lap += Time.deltaTime;    
        progress=Mathf.Clamp01(lap / time);
		return Mathf.Sin(progress*Mathf.PI*Constants.Half);
	}
	
	public float Lerp(float v0,float v1, float t){
		return ((Constants.One-t)*v0)+(t*v1);
	}
	public Vector3 Lerp(Vector3 v0,Vector3 v1, float t){
	    return ((Constants.One-t)*v0)+(t*v1);
	}
}

/// <summary>
/// Each get call decays x or y toward zero by 0.001, pushes it by the change between random samples
/// (up to w or h), and returns it through a randomly scaled wave.
/// </summary>
public class Vec3{
	
	float x;
	float antX;
	float y,antY;
	float w,h;
	public Vec3 (int id){
        w=0.045f;
        h=0.04f;		
		x=antY=y=0f;

	}
	float angleWave;
	public void setAngle(float angleWave){
		this.angleWave=angleWave;
	}
    #region X
	public float getX(){
		return procX ();
	}
	float waveX(){
		float r=(x>0)? x*Mathf.Sin (angleWave+x+y) : x*Mathf.Cos (angleWave+x+y);
		if (x > 0) {
			x -= 0.001f;
		} else if (x < 0) {
			x += 0.001f;
		}
		// Snaps tiny leftovers from the 0.001 steps to exactly zero.
		if (x < 0.001f && x > -0.001f) {
			x = 0;
		}
		return r*Random.Range(-2f,2f);
	}
	void pushX(float obj){
		x += obj/100f;
		if (x > w) {
			x = w;
		}
	}
	/// <summary>
	/// The first call sets x to c/300. Later calls store |c| and push by the magnitude of the
	/// change. For example, with antX 40 and c -70, d is 30 and x grows by 0.3, capped at w.
	/// </summary>
	float procX(){ float c=Random.Range(-100f,100f);
		if (c == 0) {
			return waveX();
		} 		
		if (antX == 0f) {
			x=c/300f;
			antX=c;		
		} else {
		float d=0;
			if(antX < 0){
				c= (c<0)?c*-1:c;
				d=c-antX;
				d= (d>0)?d*-1:d; 
				pushX(d);
				antX=c;
			}else if(antX > 0){
				c= (c<0)?c*-1:c;
				d=c-antX;
				d= (d<0)?d*-1:d;
				pushX(d);
				antX=c;
			}	
		}
		return waveX();
	}
    #endregion
    #region Y
	public float getY(){
		return procY ();
	}
	float waveY(){
		float r= (y>0)?y*Mathf.Cos (angleWave+y+x): y*Mathf.Sin (angleWave+y+x);
		if (y > 0) {
			y -= 0.001f;
		} else if (y < 0) {
			y += 0.001f;
		}
		if (y < 0.001f && y > -0.001f) {
			y = 0;
		}
		return r*Random.Range(-1f,1f);
	}
	void pushY(float obj){
		y += obj/200f;
		if (y > h) {
			y = h;
		}
	}	
	/// <summary>
	/// The range is almost entirely positive, so y is mostly pushed upward.
	/// </summary>
	float procY(){ float c=Random.Range(-0.1f,100f);
		if (c == 0) {
			return waveY();
		} 		
		if (antY == 0f) {
			y=c/200f;
			antY=c;		
		} else {
		float d=0;
			if(antY < 0){
				c= (c<0)?c*-1:c;
				d=c-antY;
				d= (d>0)?d*-1:d; 
				pushY(d);
				antY=c;
			}else if(antY > 0){
				c= (c<0)?c*-1:c;
				d=c-antY;
				d= (d<0)?d*-1:d;
				pushY(d);
				antY=c;
			}	
		}
		return waveY();
	}
    #endregion
}
