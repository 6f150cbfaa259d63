-- Procedures of the SqlDataSource controls of the catalogue pages (adminCatZonas.aspx).

DELIMITER //

CREATE PROCEDURE dsCatZonas(IN regionId INT)
BEGIN
    SELECT z.id, z.nombreEsp, z.nombreIng, z.nombreFra FROM zonas z WHERE z.regionId = regionId ORDER BY z.nombreEsp;
END //

CREATE PROCEDURE dsCatZonasAgregar(IN regionId INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100))
BEGIN
    INSERT INTO zonas (regionId, nombreEsp, nombreIng, nombreFra) VALUES (regionId, IFNULL(nombreEsp, ''), nombreIng, nombreFra);
END //

CREATE PROCEDURE dsCatZonasModificar(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100))
BEGIN
    UPDATE zonas z SET z.nombreEsp = IFNULL(nombreEsp, ''), z.nombreIng = nombreIng, z.nombreFra = nombreFra WHERE z.id = id;
END //

CREATE PROCEDURE dsCatZonasBorrar(IN id INT)
BEGIN
    DELETE z FROM zonas z WHERE z.id = id;
END //

DELIMITER ;
