/*
 * Mutable per-fish record that LevelArrayJson.init fills from each group entry: id, size, speed,
 * start position, one anchor point, move state, style and flow flag. Every property passes
 * straight through to its backing field except _Anthors, whose setter builds a new list instead of
 * keeping the one it is given.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishData  {
	
	private string _id;
	
	public int groups;
	
	/// <summary>
	/// Defaults to "static" until LevelArrayJson assigns the entry's moveState value.
	/// </summary>
	private string _moveState = "static";
	/// <summary>
	/// Defaults to 1; the group parser replaces it with the parsed size.
	/// </summary>
	public float size = 1f;
	/// <summary>
	/// True by default; the group parser sets it from each entry's flow value.
	/// </summary>
	public bool isFlow = true;
	
	private float _startX;

	private float _startY;

	private float _speedX;

	private float _speedY;
	
	private string _style;
	
	private string _sequence;
	
	private float _radioScale;
	
	/// <summary>
	/// Always a list created by the setter, never the caller's list, so later edits to the list
	/// passed in do not reach this object; the getter, though, returns this internal list directly.
	/// </summary>
	private List<Vector2> _anthors;

    private float _speed;
    private string _nextFishId;

    public string _Id
    {
        get
        {
            return this._id;
        }
        set
        {
            this._id = value;
        }
    }

    public string _MoveState
    {
        get
        {
            return this._moveState;
        }
        set
        {
            this._moveState = value;
        }
    }

    public float _StartX
    {
        get
        {
            return this._startX;
        }
        set
        {
            this._startX = value;
        }
    }

    public float _StartY
    {
        get
        {
            return this._startY;
        }
        set
        {
            this._startY = value;
        }
    }

    public float _SpeedX
    {
        get
        {
            return this._speedX;
        }
        set
        {
            this._speedX = value;
        }
    }

    public float _SpeedY
    {
        get
        {
            return this._speedY;
        }
        set
        {
            this._speedY = value;
        }
    }

    public string _Style
    {
        get
        {
            return this._style;
        }
        set
        {
            this._style = value;
        }
    }

    public string _Sequence
    {
        get
        {
            return this._sequence;
        }
        set
        {
            this._sequence = value;
        }
    }

    public float _RadioScale
    {
        get
        {
            return this._radioScale;
        }
        set
        {
            this._radioScale = value;
        }
    }

    public List<Vector2> _Anthors
    {
        get
        {
            return this._anthors;
        }
        set
        {
            // Copies each Vector2 into a fresh list; value must not be null, and an empty input
            // gives an empty list.
            List<Vector2> anchors= new List<Vector2>();
            for (int i = 0; i < value.Count; i++)
            {
                Vector2 v = new Vector2(value[i].x, value[i].y);
                anchors.Add(v);
            }
            this._anthors = anchors;
        }
    }
    public float _Speed
    {
        get
        {
            return this._speed;
        }
        set
        {
            this._speed = value;
        }

    }

    public string _NextFishId
    {
        get
        {
            return this._nextFishId;
        }
        set
        {
            this._nextFishId = value;
        }

    }
}
