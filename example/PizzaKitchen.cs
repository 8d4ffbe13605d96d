public static class PizzaKitchen
{
    public static void Build() { }
}
