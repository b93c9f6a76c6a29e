// Stand-in for the voice SDK: the interface of its callback receiver; no member is called.
public interface IYvVTDelegate
{
}
