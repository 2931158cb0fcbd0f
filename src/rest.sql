CREATE TABLE IF NOT EXISTS articulos (
  id INT AUTO_INCREMENT PRIMARY KEY,
  artCodigo VARCHAR(50),
  artNombre VARCHAR(255),
  artDisponible TINYINT,
  artItbis TINYINT,
  artPpLey TINYINT,
  artOtros TINYINT
);
CREATE TABLE IF NOT EXISTS precios (id INT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS preciosArt (precio DECIMAL(12,2), ganancia DECIMAL(12,2), artID INT, precioID INT);
