namespace QuavaLor
{
}
