/// <summary>
/// Pairs an integer id with an untyped payload, both set by the constructor.
/// </summary>
public class LTEvent {

	public int id;
	public object data;

	public LTEvent( int id, object data ) {
		this.id = id;
		this.data = data;
	}
}
