namespace SOLMERIO
{
    static class GlobVar    // Глобальные переменные
    {
        public static string ConnectPort;       // через какой порт принимаем данные
        public static string SendPort;          // на какой порт отправляем данные
        public static byte EnableSend = 0;      // разрешение отправки пакетов
        public static byte ComSelected = 0;     // порт выбран
        public static byte ComOpened = 0;       // порт открыт
        public static bool FilmTheoreticalTransmit = true;    // разрешение теоретического расчета пропускания пленки
        public static bool FilmMeasurementTransmit = true;    // разрешение приема измеренного пропускания пленки
        public static byte FilmTheoreticalNSource = 0;        // способ задания источника тепоретического пропускания пленки
        public static byte FilmMeasurementNSource = 0;        // способ задания источника измеренного пропускания пленки
        public static byte SubstrateTheoreticalNSource = 0;   // способ задания источника тепоретического пропускания подложки
        public static byte SubstrateMeasurementNSource = 0;   // способ задания источника измеренного пропускания подложки

        public static bool FilmMeasurementShow = false;     // окно измеренного пропускания пленки было показано
        public static bool FilmNCalcReady = false;                  // n и k пленки было рассчитаны
        public static bool TransmittanceMeasurementShow = false;//  отображение измеренного пропускания
        public static bool TransmittanceMeasurementRestart = false;
    }
}
