using UnityEngine;

/// <summary>
/// Slides the list along local y, always kept within 0 to limit, by touch, mouse drag, clicks or
/// StepSlide.
/// </summary>
public class SlideList : MonoBehaviour {
	
	public Direction direction;
	
	/// <summary>
	/// Whether or not to display a debug infos in the log.
	/// </summary>
	public bool debug = false;
	/// <summary>
	/// The list to slide.
	/// </summary>
	public Transform list;
	
	private Touch touch;
	private Vector3 actualPos;
    private Vector3 newPos;
	
	/// <summary>
	/// The bottom limit.
	/// </summary>
	public float limit = 1.0f;
	/// <summary>
	/// Gets or sets the bottom limit.
	/// </summary>
	/// <value>The bottom limit.</value>
	public float Limit{
			// Negative limits become 0, so the allowed range 0 to limit never inverts.
			set{if ( value >= 0 ) limit = value; else limit = 0;}
			get{return limit;}
	}
	/// <summary>
	/// The sensibility when DRAG Locked (when drag a gameObject with the mouse).
	/// </summary>
	public float sensibility = 0.5f;
	/// <summary>
	/// Is drag locked (when drag a gameObject with the mouse).
	/// </summary>
	public bool drag = true;
	/// <summary>
	/// The step used when not dragging.
	/// </summary>
	public float step = 1.0f;
	
	//--------------------------------------------------------------------
    void Start () {
        if(!list){
            Debug.LogError("Please precise a \"list\" to slide");
            return;
        }
        
        actualPos = list.localPosition;
        newPos = actualPos;

        Debug.Log("\""+list.name+"\"\t= "+newPos);
    }

    //------------------------------------------------------------------------
    void Update () {
        if(Input.touchCount > 0){
            touch = Input.GetTouch(0);
            // Only a touch over this object's 2D collider slides the list.
            if(collider2D.OverlapPoint(camera.ScreenToWorldPoint(touch.position))){
                // Read the current position first, so a move made elsewhere is kept rather than
                // overwritten.
                actualPos = list.localPosition;
                newPos.y = actualPos.y;
				
				if(direction == Direction.down){
	                if(touch.phase == TouchPhase.Moved){
	                    // The pixel delta becomes viewport units, so a swipe the full height of a
	                    // full-screen camera moves the list by 1.
	                    newPos.y -= camera.ScreenToViewportPoint(touch.deltaPosition).y;
	                }else if(touch.phase == TouchPhase.Stationary){
						// A finger held still steps on every frame, so the speed depends on the
						// frame rate.
						newPos.y -= step;
					}
				}else{
					if(touch.phase == TouchPhase.Moved){
	                    newPos.y += camera.ScreenToViewportPoint(touch.deltaPosition).y;
	                }else if(touch.phase == TouchPhase.Stationary){
						newPos.y += step;
					}
				}
				
                boundaryManagement();
			}
		}
	}
	
    //--------------------------------------------------------------------
    void OnMouseDrag(){ 
        if(drag){
            actualPos = list.localPosition;
            // Mouse Y is this frame's mouse movement, so 2 times the default sensibility of 0.5
            // moves the list 1 unit.
            newPos.y = actualPos.y + Input.GetAxis("Mouse Y") * sensibility;
            boundaryManagement();
        }
    }
	
    //---------------------------------------------------------------------
    void OnMouseDown() {
        // With drag off, each click moves the list by one step instead.
        if(!drag){
            actualPos = list.localPosition;
            if(direction == Direction.down){
				newPos.y = actualPos.y - step;
			}else{
				newPos.y = actualPos.y + step;
			}
            boundaryManagement();
        }
	}
	
	//-------------------------------------------
	public void StepSlide(Direction direction){ 
        if(direction == Direction.down){
			newPos.y += step;
		}else{
			newPos.y -= step;
		}
        boundaryManagement();
	}
	
    //--------------------------------------------------------------
    void boundaryManagement(){
		
		// Clamps newPos.y and always writes it back. With limit 1, a y of 1.3 becomes 1 and a y of
		// -0.2 becomes 0.
		if(newPos.y >= 0){
		    if(newPos.y <= limit){
		        list.localPosition = newPos;
		        if(debug){
		            Debug.Log("\""+list.name+"\"\t= "+list.localPosition.y);
		        }
		    }else{
				newPos.y = limit;
				
		        list.localPosition = newPos;
		        if(debug){
		            Debug.Log("Bottom limit reached");
		        }
		    }
		}else{
			newPos.y = 0;
			
		    list.localPosition = newPos;
		    if(debug){
		        Debug.Log("Top limit reached");
		    }
		}
	} 
}
