// Stand-in for the sniper kit's environment settings (outside code): the type of
// AS_SniperKit.Environment; nothing in it is called.
public class AS_Environment { }
