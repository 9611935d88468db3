/*
 * Scrolls a looping background made of two side-by-side panels, each a textured UT_UI_Plane plus a
 * parent that holds instantiated prefab items. LoadMap places the panels m_Width apart starting at
 * m_X and fills them from the texture and prefab lists. Update lowers m_Value by speed-scaled
 * time, and UpdateBG wraps it once a full panel width has scrolled, swaps which panel leads
 * through m_BgIdx, and refills the trailing panel with the next texture and prefab set. Both
 * cursors cycle inside configurable start/end windows, while m_TotalValue accumulates distance
 * once measurement starts, which GetMeter converts to meters.
 */
using UnityEngine;

public class U_BG_Loop : MonoBehaviour
{
	/// <summary>
	/// Panel order: m_BgIdx[0] is the panel drawn at the current offset, and m_BgIdx[1] is the one
	/// a width to its right, which is the one refilled on each wrap.
	/// </summary>
	private int[] m_BgIdx = new int[2];

	[System.Serializable]
	public class BgPrefabs
	{
		public GameObject	m_Bg;
		public GameObject[]	m_Item;

		/// <summary>
		/// Rebuilds one panel: it clears Parent's children, adds m_Bg at the parent's origin with
		/// its planes set to black, then adds each assigned item; DebugIndex is not read.
		/// </summary>
		public void UpdatePrefab( int DebugIndex, GameObject Parent, int OffsetX )
		{
			Transform	Trans_Parent = Parent.transform;
			float		Pos_X = Trans_Parent.position.x;
			int			ChildCount = Trans_Parent.childCount;

			// 차일드 지우기
			for( int i = 0; i < ChildCount; ++i )
			{
				// Destroy is deferred to the end of the frame, so childCount and the child indices
				// stay valid for the whole loop.
				GameObject.Destroy( Trans_Parent.GetChild( i ).gameObject );
			}
			
			// 배경을 만든다.
			GameObject			Obj = Object.Instantiate( m_Bg ) as GameObject;
			// Assigning parent keeps the world position, so localPosition is zeroed afterwards to
			// snap the background onto the parent.
			Obj.transform.parent = Trans_Parent;
			Obj.transform.localPosition = Vector3.zero;

			// 배경 별이 켜졌다가 꺼지는 현상이 있어서 컬러를 직접 넣는다.
			UT_UI_Plane[]		Planes = Obj.GetComponentsInChildren<UT_UI_Plane>();
			if( Planes != null )
			{
				foreach( UT_UI_Plane Plane in Planes )
					Plane.SetColor( Color.black );
			}
			
			// 프리펩을 만든다.
			foreach( GameObject Item in m_Item )
			{
				// Skips empty or destroyed slots in m_Item.
				if( !Item )
					continue;
				Obj = Object.Instantiate( Item ) as GameObject;
				Obj.transform.parent = Trans_Parent;
				Obj.transform.position = Vector3.zero;
				// Items start at the world origin and are moved along x by the parent's offset
				// from OffsetX, so with OffsetX = m_X a parent at m_X + m_Width places its items
				// m_Width to the right of the origin before they scroll with the parent.
				Obj.transform.Translate( Pos_X - OffsetX, 0, 0 );
			}
		}
	}

	/// <summary>
	/// Instance set in Awake; U_GameMenu and U_CrowManager reach the background through it.
	/// </summary>
	public static U_BG_Loop	S;
	[HideInInspector]
	public int	m_Idx;
	[HideInInspector]
	public int	m_TexIdx;
	[HideInInspector]
	public int	m_PrefabIdx;
	[HideInInspector]
	public bool	m_SceneMode;
	private UT_UI_Plane[]	m_Bg			= new UT_UI_Plane[2];
	public Texture2D[]	m_Textures;
	private Transform[]	m_PrefabParent	= new Transform[2];
	public BgPrefabs[]	m_BGItems;
	/// <summary>
	/// World position of the leading panel at zero scroll; m_Width is both the panel spacing and
	/// the scroll distance per wrap.
	/// </summary>
	public int			m_X;
	public int			m_Y;
	public int			m_Z;
	public int			m_Width;
	/// <summary>
	/// Scroll offset, which runs from 0 down to -m_Width before it wraps.
	/// </summary>
	public float		m_Value;
	public float		m_Speed			= 1;
	public int			m_BgPrefabsStartIdx;
	/// <summary>
	/// Exclusive end of the prefab cycle; -1 uses the whole m_BGItems array, and m_TexturesEndIdx
	/// works the same way for textures.
	/// </summary>
	public int			m_BgPrefabsEndIdx	= -1;
	public int			m_TexturesStartIdx;
	public int			m_TexturesEndIdx	= -1;
	[HideInInspector]
	public float		m_TotalValue;
	[HideInInspector]
	public bool			m_TotalValueStart;
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Awake()
	{
		S = this;
	}
	void Start()
	{
		LoadMap();
	}
	/// <summary>
	/// Resets the scroll state and cursors, looks up the children named "0", "1", "0_Prefab" and
	/// "1_Prefab", and hides both planes before filling the panels. For example, with m_X = 0 and
	/// m_Width = 960, the panels end up at x = 0 and x = 960.
	/// </summary>
	void LoadMap()
	{
		Transform	_transform = transform;
		int			Pos_X = m_X;
		
		m_Idx				= 0;
		m_Value				= 0;
		m_TotalValue		= 0;
		m_TexIdx			= m_TexturesStartIdx;
		m_PrefabIdx			= m_BgPrefabsStartIdx;
		
		// 초기화
		for( int i = 0; i < 2; ++i )
		{
			m_Bg[i]				= _transform.FindChild( i.ToString() ).gameObject.GetComponent<UT_UI_Plane>();
			m_Bg[i].gameObject.SetActive( false );

			m_PrefabParent[i]	= _transform.FindChild( i.ToString() + "_Prefab" );
			m_BgIdx[i]			= i;
		}

		for( int i = 0; i < 2; ++i )
		{
			// Only a texture index inside the array shows and textures a panel, while wrapping
			// uses the end window; for example, start 2 and end 4 gives textures 2, 3, 2, 3.
			if( m_TexIdx > -1 && m_TexIdx < m_Textures.Length )
			{
				m_Bg[i].gameObject.SetActive( true );

				m_Bg[i].UpdateTexture( m_Textures[m_TexIdx] );
				if( ++m_TexIdx >= GetTexturesLength() )
				{
					m_TexIdx = m_TexturesStartIdx;
				}
			}
			
			m_Bg[i].SetPosition( Pos_X, m_Y, m_Z );
			m_PrefabParent[i].position = new Vector3( Pos_X, m_Y, m_Z );

			// m_PrefabIdx is used without a range check, so the start index must be valid for
			// m_BGItems.
			m_BGItems[m_PrefabIdx].UpdatePrefab( -1, m_PrefabParent[i].gameObject, m_X );
			if( ++m_PrefabIdx >= GetBgPrefabsLength() )
			{
				m_PrefabIdx = m_BgPrefabsStartIdx;
			}

			Pos_X += m_Width;
		}
	}
	/// <summary>
	/// Reads the static instance; 32 scroll units count as one meter, so 640 gives 20.
	/// </summary>
	public int GetMeter()
	{
		return (int)( S.m_TotalValue / 32 );
	}
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	int GetTexturesLength()
	{
		// An end index above -1 is used as the bound, so an end of 0 makes every increment wrap
		// straight back to the start index.
		return m_TexturesEndIdx > -1 ? m_TexturesEndIdx : m_Textures.Length;
	}
	int GetBgPrefabsLength()
	{
		return m_BgPrefabsEndIdx > -1 ? m_BgPrefabsEndIdx : m_BGItems.Length;
	}
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	public void ResetObject()
	{
		for( int i = 0; i < 2; ++i )
		{
			DestroyChild( m_Bg[i].gameObject );
			DestroyChild( m_PrefabParent[i].gameObject );
		}

		int		OldPrefabStartIdx = m_BgPrefabsStartIdx;

		m_BgPrefabsStartIdx = 0;
		LoadMap();

		m_BgPrefabsStartIdx = OldPrefabStartIdx;
		// A retry measures distance immediately, instead of waiting for the wrap condition in
		// UpdateBG.
		m_TotalValueStart	= true;
	}
	void DestroyChild( GameObject Obj )
	{
		Transform		_transform = Obj.transform;
		int				ChildCount = _transform.childCount;
		for( int i = 0; i < ChildCount; ++i )
		{
			GameObject.Destroy( _transform.GetChild( i ).gameObject );
		}
	}
	//------------------------------------------------------------------------------------------------------

	//------------------------------------------------------------------------------------------------------
	void Update()
	{
		// While paused, the background neither scrolls nor accumulates distance.
		if( U_GameMenu.IsPause() )
			return;

		// smoothDeltaTime times m_Speed makes the scroll m_Speed units per second, and lowering
		// m_Value moves the panels left.
		float		Velocity = Time.smoothDeltaTime * m_Speed;
		if( m_TotalValueStart )
			m_TotalValue += Velocity;
		
		m_Value -= Velocity;

		UpdateBG();
	}
	void FixedUpdate2()
	{
		if( U_GameMenu.IsPause() )
			return;
		
		float		Velocity = Time.smoothDeltaTime * m_Speed;
		if( m_TotalValueStart )
			m_TotalValue += Velocity;
		
		m_Value -= Velocity;

		UpdateBG();
	}
	void UpdateBG()
	{
		// Computed before the wrap, so the whole frame uses a single decision about retexturing
		// and moving the planes.
		bool	bNoTexture = m_TexIdx <= -1 || m_TexIdx >= m_Textures.Length;

		int		IntValue = (int)m_Value;
		// Example: with m_Width 960 and m_Value -962.4, IntValue is -962, so the panels wrap and
		// m_Value becomes -2.4. At most one wrap happens per frame.
		if( -IntValue >= m_Width )
		{
			// 오프셋 적용
			m_Value += m_Width;
			
			// 인덱스값을 구한다.
			if( ++m_Idx >= 2 )
				m_Idx = 0;
			
				// After the swap, m_BgIdx[1] names the panel that just left on the left; the loop
				// below moves it to the right side and it is refilled here.
				if( m_Idx == 0 )
				{
					m_BgIdx[0] = 0;
					m_BgIdx[1] = 1;
				}
				// 홀수
				else if( m_Idx == 1 )
				{
					m_BgIdx[0] = 1;
					m_BgIdx[1] = 0;
				}

			//--------------------------------------------------------------------------------------------------
			// 배경 이미지가 순환할 때 측정 시작.
			//--------------------------------------------------------------------------------------------------
			if( !m_TotalValueStart && !S.m_SceneMode && m_PrefabIdx >= ( m_BgPrefabsStartIdx + 1 ) )
			{
				m_TotalValueStart	= true;
				m_TotalValue		= 0;
			}
			//--------------------------------------------------------------------------------------------------
			if( !bNoTexture )
			{
				m_Bg[m_BgIdx[1]].UpdateTexture( m_Textures[m_TexIdx] );
				if( ++m_TexIdx >= GetTexturesLength() )
				{
					m_TexIdx = m_TexturesStartIdx;
				}
			}
			
			// The trailing panel gets new prefabs even when no textures are in use.
			m_BGItems[m_PrefabIdx].UpdatePrefab( -1, m_PrefabParent[m_BgIdx[1]].gameObject, m_X );
			if( ++m_PrefabIdx >= GetBgPrefabsLength() )
			{
				m_PrefabIdx = m_BgPrefabsStartIdx;
			}	
		}
		
		// Example: with m_X 0, m_Value -100 and m_Width 960, the leading panel sits at -100 and
		// the trailing one at 860.
		Vector3		Pos = new Vector3( m_X + m_Value, m_Y, m_Z );

		for( int i = 0; i < 2; ++i )
		{
			int		ArrayIdx = m_BgIdx[i];
			// Planes move only when textures are in use, while prefab parents move every frame.
			if( !bNoTexture )
				m_Bg[ArrayIdx]._transform.position = Pos;
			m_PrefabParent[ArrayIdx].position = Pos;

			Pos.x += m_Width;
		}
	}
}
