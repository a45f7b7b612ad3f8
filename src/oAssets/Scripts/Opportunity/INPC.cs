//会动的NPC障碍物的标记
public interface INPC
{
}
