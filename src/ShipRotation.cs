/*
 * Rocks the ship with three triangle waves, one per axis, each stepping a fixed amount per tick
 * and reversing at plus or minus its amplitude. Every tick the Y wave is added to the height and
 * the X and Z waves to the local angles, so height and tilt swing back and forth.
 */
using UnityEngine;

public class ShipRotation : MonoBehaviour {

	//本旋转脚本是在移动的同时，也进行了摆动
	//船的摆动幅度，由大旋转产生的小幅度位移，由小旋转的固定轴和每帧的位移数率决定


	//控制动画幅度（自身的旋转弧度）
	public float m_ChangePY;
	public float m_ChangeRX;
	public float m_ChangeRZ;

	//控制动画速率
	public float m_Speed = 1.0f;

	//控制大旋转的动画（外部的大旋转）
	private float m_PY;

	//控制小帆船的动画（控制内部的小旋转）
	private float m_RX;

	//控制小帆船的动画（控制内部的小旋转）
	private float m_RZ;
	private bool m_BePY;
	private bool m_BeRX;
	private bool m_BeRZ;

	void Start () {
		// Runs the rocking step on a timer every 0.02 seconds, starting after 0.01.
		InvokeRepeating("FixedUpdateA",0.01f,0.02f);
	}

	void FixedUpdateA () {
		MyRotation();
	}

	//下面函数的主要功能就是和船动画（摇摆），并且保证船的方向不受动画的影响
	void MyRotation()
	{
		//这是船动画旋转的固定轴-上(Y)(2块-Cube)
		if(m_BePY) 
		{ 
			m_PY += 0.0001f;
		}
		else
		{
			m_PY -= 0.0001f;
		}
		
		// Example: with m_ChangePY 0.001 the value falls from 0 to -0.001 in ten ticks, flips,
		// then climbs to 0.001.
		if(m_PY >= m_ChangePY)
		{
			m_BePY = false;
		}
		else if (m_PY <=-m_ChangePY)
		{
			m_BePY = true;
		}



		//这是船动画旋转的固定轴-左右(X)(2块-Cube)
		if(m_BeRX) 
		{ 
			m_RX += 0.001f;
		}
		else
		{
			m_RX -= 0.001f;
		}
		
		
		if(m_RX >= m_ChangeRX)
		{
			m_BeRX = false;
		}
		else if (m_RX <=-m_ChangeRX)
		{
			m_BeRX = true;
		}




		//这是船动画旋转的固定轴-前后(Z)(2块-Cube)
		if(m_BeRZ) { m_RZ += 0.001f;}
		else{m_RZ -= 0.001f;}
		
		
		if(m_RZ >= m_ChangeRZ)
		{
			m_BeRZ = false;
		}
		else if (m_RZ <=-m_ChangeRZ)
		{
			m_BeRZ = true;
		}




		//这里是控制船的动画速率
		//主要是针对船2（2块-Cube）
		//Y轴上的动画，是为了保证角色能贴着海面移动，
		//这个规律是决定角色的位置不是上升就是下降，但比latermovement中的高度要低（childtransform中的）
		//要不然船移动起来最后会飞出天空
		if(m_ChangePY == 0f){m_PY = 0f;}
		transform.position += new Vector3(0f,m_PY*m_Speed,0f);
		
		if(m_ChangeRX == 0f){m_RX = 0f;}
		if(m_ChangeRZ == 0f){m_RZ = 0f;}
		//角色自身其他两个轴（X，Z）的变化幅度，也要有相应的变化幅度，始终保证三个旋转轴的运动方式是一致的
		transform.localEulerAngles += new Vector3(m_RX*m_Speed,0f,m_RZ*m_Speed);
	}
}
